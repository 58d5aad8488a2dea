/*
 * Entry point of the LoadBox Configurator: builds the Avalonia app for App, with the platform's
 * own backend, trace logging, and the classic desktop lifetime.
 */
using System;
using Avalonia;

namespace ObveDex.Products.LoadBox.Apps.Configurator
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
