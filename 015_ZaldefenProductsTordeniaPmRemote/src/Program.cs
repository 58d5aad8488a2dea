/*
 * Entry point of PmRemote: builds the Avalonia app for the existing App class, with the
 * platform's own backend, trace logging, and the classic desktop lifetime. App and its
 * ResourceLocator read the command-line options themselves.
 */
using System;
using Avalonia;

namespace Zaldefen.Products.Tordenia.PmRemote
{
    internal static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            // The user settings are saved under the local application data folder, which must
            // exist before settings are first read (~/.local/share may be missing on Linux).
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
            return BuildAvaloniaApp().StartWithClassicDesktopLifetime(args);
        }

        public static AppBuilder BuildAvaloniaApp() =>
            AppBuilder.Configure<App>()
                .UsePlatformDetect()
                .LogToTrace();
    }
}
