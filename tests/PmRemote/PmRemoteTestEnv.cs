using System.Net;
using System.Reflection;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Headless;
using Avalonia.Threading;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services;

namespace Tests.PmRemote;

/// <summary>
/// PmRemote as its App builds it: the settings and app data go to a temp folder, the database to a
/// temp SQLite file, and the ResourceLocator is the application's "ResourceLocator" resource.
/// </summary>
internal static class PmRemoteTestEnv
{
    // One folder a test process, so that runs side by side keep their own files.
    public static readonly string Root = Path.Combine(Path.GetTempPath(), "pmremote-tests", Environment.ProcessId.ToString());

    // The user settings (user.config) and the app data folder live under the local application
    // data folder: point it at the temp folder before any settings class is first used.
    [ModuleInitializer]
    internal static void UseTempAppData()
    {
        // A run starts from an empty folder and its files go when it ends.
        if (Directory.Exists(Root))
            Directory.Delete(Root, true);
        Directory.CreateDirectory(Root);
        AppDomain.CurrentDomain.ProcessExit += (_, _) => Directory.Delete(Root, true);
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Root);
    }

    public static string TempFile(string name) => Path.Combine(Root, Guid.NewGuid().ToString("N") + "-" + name);

    /// <summary>
    /// The default provider (SQLite) on a new database file, as App starts it.
    /// </summary>
    public static ResourceLocator Locator(string dbFile)
    {
        NewProcess();
        DbSettings.Default.Reset();
        DbSettings.Default.SqliteDataseLocation = dbFile;
        var locator = new ResourceLocator();
        Application.Current!.Resources["ResourceLocator"] = locator;
        return locator;
    }

    /// <summary>
    /// A program start is a new process: no dialog of an earlier test stays on the main window's
    /// dialog stack (a static list all main windows share).
    /// </summary>
    public static void NewProcess()
    {
        var stack = (System.Collections.Generic.LinkedList<Zaldefen.Mvvm.Services.Dialog.IModal>)typeof(MainWindowDialogService)
            .GetField("modalStack", BindingFlags.NonPublic | BindingFlags.Static)!.GetValue(null)!;
        lock (stack)
            stack.Clear();
    }

    public static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        var port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    /// <summary>A mouse click in the middle of the button, and the UI jobs it starts.</summary>
    public static void Click(Window window, Button button)
    {
        var at = button.TranslatePoint(new Point(button.Bounds.Width / 2, button.Bounds.Height / 2), window)!.Value;
        window.MouseDown(at, Avalonia.Input.MouseButton.Left);
        window.MouseUp(at, Avalonia.Input.MouseButton.Left);
        WaitFor(() => true);
    }

    /// <summary>
    /// Runs the UI jobs until the condition holds (5 s at most).
    /// </summary>
    public static bool WaitFor(Func<bool> condition)
    {
        var until = DateTime.UtcNow.AddSeconds(5);
        while (!condition() && DateTime.UtcNow < until)
        {
            Dispatcher.UIThread.RunJobs();
            Thread.Sleep(10);
        }
        return condition();
    }

    /// <summary>
    /// The OS dialogs the program opens over its main window, answered in this test: a folder dialog
    /// with the folder given, a file dialog with the file given (none: cancelled). Avalonia's dialog service is
    /// internal, so it is bound for this test's services by reflection.
    /// </summary>
    public class OsDialogs : DispatchProxy
    {
        private static string? folder, file;

        protected override object? Invoke(MethodInfo? method, object?[]? args) =>
            method!.Name == "ShowFolderDialogAsync" ? Task.FromResult(folder) : Task.FromResult<string[]?>(file is null ? null : [file]);

        public static void Answer(string? folderPicked, string? filePicked = null)
        {
            (folder, file) = (folderPicked, filePicked);
            var service = typeof(Window).Assembly.GetType("Avalonia.Controls.Platform.ISystemDialogImpl", true)!;
            var locator = typeof(AvaloniaObject).Assembly.GetType("Avalonia.AvaloniaLocator", true)!;
            const BindingFlags any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
            var current = locator.GetProperty("CurrentMutable", any)!.GetValue(null)!;
            var binding = current.GetType().GetMethod("Bind", any)!.MakeGenericMethod(service).Invoke(current, null)!;
            binding.GetType().GetMethod("ToConstant", any)!.MakeGenericMethod(service).Invoke(binding, [Create(service, typeof(OsDialogs))]);
            var lifetime = (IClassicDesktopStyleApplicationLifetime)Application.Current!.ApplicationLifetime!;
            lifetime.MainWindow ??= new Window();
        }
    }
}
