/*
 * The LoadBox Configurator application: routes the view models' thread-safe calls to the Avalonia
 * UI thread, as PmRemote's ResourceLocator does, and opens the main window on a new
 * MainWindowViewModel.
 */
using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Markup.Xaml;
using Avalonia.Threading;
using ObveDex.Products.LoadBox.Apps.Configurator.ViewModels;
using ObveDex.Products.LoadBox.Apps.Configurator.Views;
using Zaldefen.Avalonia.Util;
using Zaldefen.Mvvm;

namespace ObveDex.Products.LoadBox.Apps.Configurator
{
    public class App : Application
    {
        public override void Initialize()
        {
            AvaloniaXamlLoader.Load(this);
        }

        public override void OnFrameworkInitializationCompleted()
        {
            DependencyUtils.ExecuteThreadsafe = x => ThreadingUtils.SafeInvoke(Dispatcher.UIThread, x);

            if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
            {
                desktop.MainWindow = new MainWindow
                {
                    DataContext = new MainWindowViewModel()
                };
            }

            base.OnFrameworkInitializationCompleted();
        }
    }
}
