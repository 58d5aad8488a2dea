/*
 * Starts the desktop app by testing the database connection on a worker thread while a borderless
 * progress dialog shows. The result decides what opens next. A good result, or design mode, opens
 * the maximized main window in the layout picked by the IsOldStyle setting. An open failure or a
 * version mismatch shows an OK/Quit prompt, then either a connection settings window or shutdown.
 * Shutdown stays explicit until a window becomes MainWindow, so closing the temporary dialogs
 * never ends the app.
 */
using System;
using System.Diagnostics;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Markup.Xaml;
using Zaldefen.Mvvm.Services.Dialog;
using ObveDex.Data.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Avalonia.Design;
using Zaldefen.Avalonia.Views;
using Zaldefen.Products.Tordenia.PmRemote.Services.License;
using Zaldefen.Products.Tordenia.PmRemote.Views.Main;
using Zaldefen.Products.Tordenia.PmRemote.Views;
using System.Threading.Tasks;
using Zaldefen.Avalonia.Util;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Config;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Avalonia.Converters;

namespace Zaldefen.Products.Tordenia.PmRemote
{
    public class App : Application
    {
        public override void Initialize()
        {
            AvaloniaXamlLoader.Load(this);
        }

        public override async void OnFrameworkInitializationCompleted()
        {
            {
                var desktop = ApplicationLifetime as IClassicDesktopStyleApplicationLifetime;
                // With explicit shutdown, closing the progress dialog, which is the only open
                // window, does not end the app.
                if (desktop != null)
                    desktop.ShutdownMode = ShutdownMode.OnExplicitShutdown;

                try
                {
                    var res = Resources["ResourceLocator"] as ResourceLocator;
                    PrmLicenseService.InitLicenseType();

                    // In the designer there is no dialog and no database test, and the main window
                    // is built directly.
                    if (!this.IsDesignMode())
                    {
                        var dlg = new DialogWindow();
                        dlg.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                        dlg.SystemDecorations = SystemDecorations.BorderOnly;
                        
                        // Threads that have not set their own culture use en-US formatting from
                        // here on.
                        System.Globalization.CultureInfo.DefaultThreadCurrentCulture = new System.Globalization.CultureInfo("en-US");

                        var dlgCtx = new ProgressDialogViewModel();
                        dlgCtx.SetIndetermate();
                        dlgCtx.Status1 = Zaldefen.Products.Tordenia.PmRemote.Properties.Strings.Status_DbConnectInProgress;
                        dlg.DataContext = dlgCtx;
                        dlg.Show();

                        // Running the test off the UI thread keeps the progress dialog drawing.
                        // The two-second sleep keeps the dialog, and the success text on Ok,
                        // visible before it closes.
                        var dbStatus = await Task.Run(() =>
                        {
                            Trace.WriteLine("Connecting to database...");

                            var dbService = res.Resolve<IDbProivderFactory>();
                            var connected = dbService.TestConnection();

                            Trace.WriteLine($"DB Connection Status:  {connected},  Provider:  {dbService.GetType()}");

                            if (connected == IDbProivderFactory.DbConnectionStatus.Success)
                            {
                                dlgCtx.Status1 = Zaldefen.Products.Tordenia.PmRemote.Properties.Strings.Status_DbConnectSuccess;
                            }

                            System.Threading.Thread.Sleep(2000);

                            return connected;
                        });

                        dlg.Close();

                        // Only the two failure statuses are handled here. Ok and any other status
                        // fall through to the main window. Both failure cases return early: either
                        // the settings window is now MainWindow or the app is shutting down.
                        switch (dbStatus)
                        {
                            case IDbProivderFactory.DbConnectionStatus.Failure:
                                if (!await OnDbConnectFailure(desktop))
                                    desktop?.Shutdown();

                                base.OnFrameworkInitializationCompleted();
                                return;

                            case IDbProivderFactory.DbConnectionStatus.VersionMismatch:
                                if (!await OnDbVersionMismatch(desktop))
                                    desktop?.Shutdown();

                                base.OnFrameworkInitializationCompleted();
                                return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Trace.TraceError(ex.ToString());
                    desktop?.Shutdown();

                    base.OnFrameworkInitializationCompleted();
                    return;
                }
            }

            // A main window is built only if none has been set. IsOldStyle true gives the
            // old-style MainApplicationMenu, and false gives ExampleWindow.
            if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime d
                && d.MainWindow == null)
            {                
                d.MainWindow = Settings.Default.IsOldStyle 
                    ? new MainApplicationMenu()
                    : new ExampleWindow();

                d.MainWindow.WindowState = WindowState.Maximized;
                d.MainWindow.Show();
                // From here on, the app ends when the main window closes.
                d.ShutdownMode = ShutdownMode.OnMainWindowClose;
            }

            base.OnFrameworkInitializationCompleted();
        }

        /// <summary>
        /// Returns false when the user picks Quit, which tells the caller to shut down. Otherwise
        /// it opens the settings window and returns true.
        /// </summary>
        private async Task<bool> OnDbConnectFailure(IClassicDesktopStyleApplicationLifetime desktop)
        {
            if (!await ShowDbDialog("Unable to connect to database."))
                return false;

            ShowDbSettingsWindow(desktop);

            return true;
        }

        /// <summary>
        /// Same flow as the open-failure handler, including the same prompt text.
        /// </summary>
        private async Task<bool> OnDbVersionMismatch(IClassicDesktopStyleApplicationLifetime desktop)
        {
            if (!await ShowDbDialog("Unable to connect to database."))
                return false;

            ShowDbSettingsWindow(desktop);

            return true;
        }

        private void ShowDbSettingsWindow(IClassicDesktopStyleApplicationLifetime desktop)
        {
            var win = new AutoWindow();
#pragma warning disable CS0618
			// CS0618 is the obsolete-member warning, which is suppressed only for this assignment.
			win.HorizontalAlignment = global::Avalonia.Layout.HorizontalAlignment.Stretch;
#pragma warning restore CS0618
            var ctx = new DbConnectionSelectorViewModel();
            win.DataContext = ctx;
            // Both confirm and cancel close the window. Because it is MainWindow under
            // OnMainWindowClose, closing it ends the app.
            ctx.Confirmed += (_, __) => ThreadingUtils.SafeInvoke(win.Close);
            ctx.Canceled += (_, __) => ThreadingUtils.SafeInvoke(win.Close);
            desktop.MainWindow = win;
            desktop.MainWindow.Show();
            desktop.ShutdownMode = ShutdownMode.OnMainWindowClose;
        }

        private async Task<bool> ShowDbDialog(string cause)
        {
            var dlg = new DialogWindow();
            dlg.Height = 200;
            dlg.Width = 400;
            dlg.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            dlg.SystemDecorations = SystemDecorations.BorderOnly;

            // The Viewbox scales the prompt content to fit the fixed 400 by 200 window.
            var viewbox = new Viewbox();
            dlg.Content = viewbox;

            var contentControl = new global::Avalonia.Controls.ContentControl();
            viewbox.Child = contentControl;
            // The two labels are the prompt buttons. Callers read the Selection returned below as
            // the user's choice.
            using var dvm = new DefaultDialogViewModel("OK", "Quit");

            dvm.Lines.Add(cause);
            dvm.Lines.Add("Would you like to view connection options?");

            contentControl.Content = dvm;


            using (var evt = new System.Threading.AutoResetEvent(false))
            {
                dvm.RequestClose += (_, __) => evt.Set();

                dlg.Show();
                // Waiting on the event from a worker thread leaves the UI thread free to handle
                // the button click that raises RequestClose and sets the event.
                await Task.Run(() => evt.WaitOne());
                dlg.Close();

                return dvm.Selection;
            }
        }
    }
}
