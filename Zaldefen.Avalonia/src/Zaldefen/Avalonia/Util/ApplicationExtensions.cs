/*
 * Application-level helpers to exit, restart and find the main window. A desktop lifetime shuts
 * down through its own Shutdown on the UI thread, and any other lifetime ends the process
 * directly.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using System;
using System.Diagnostics;

namespace Zaldefen.Avalonia.Util;

public static class ApplicationExtensions
{
    public static void Exit(this Application app, int code = 0)
    {
        if (app.ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
            ThreadingUtils.SafeInvoke(() => desktop.Shutdown(code));
        else
            Environment.Exit(code);
    }

    public static void Restart(this Application app, int code = 0)
    {
        try
        {
            Process.Start(Process.GetCurrentProcess().MainModule.FileName);
        }
        finally
        {
            // Because this is in finally, the app still exits with the given code when starting
            // the new process throws.
            Exit(app, code);
        }
    }

    public static Window GetMainWindow(this Application app)
    {
        return (app.ApplicationLifetime as IClassicDesktopStyleApplicationLifetime)?.MainWindow;
    }
}
