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
            CreateUserFolders();
            return BuildAvaloniaApp().StartWithClassicDesktopLifetime(args);
        }

        /// <summary>
        /// The user settings are saved under the local application data folder, the database under
        /// Documents, the PRM configs under the config folder, and the commissioning file dialog
        /// opens on the Desktop: each must exist before it is first read, as a missing one is ""
        /// on Linux (~/.local/share, ~/Documents, ~/.config or ~/Desktop may be missing). The
        /// report PDF save dialogs open on Documents/Jalviria, which must exist too.
        /// </summary>
        internal static void CreateUserFolders()
        {
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments, Environment.SpecialFolderOption.Create), "Jalviria"));
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create);
            Environment.GetFolderPath(Environment.SpecialFolder.Desktop, Environment.SpecialFolderOption.Create);
        }

        public static AppBuilder BuildAvaloniaApp() =>
            AppBuilder.Configure<App>()
                .UsePlatformDetect()
                .LogToTrace();
    }
}
