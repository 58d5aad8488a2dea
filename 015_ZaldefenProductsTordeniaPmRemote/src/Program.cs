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
        public static int Main(string[] args) =>
            BuildAvaloniaApp().StartWithClassicDesktopLifetime(args);

        public static AppBuilder BuildAvaloniaApp() =>
            AppBuilder.Configure<App>()
                .UsePlatformDetect()
                .LogToTrace();
    }
}
