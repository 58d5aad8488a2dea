using Avalonia.Controls;

namespace ObveDex.Products.LoadBox.Apps.Configurator.Views
{
    public partial class MainWindow : Window
    {

        public MainWindow()
        {
            InitializeComponent();
        }

        private void InitializeComponent() => global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);

        private Window console;

        /// <summary>
        /// Opens the serial debug console in its own window on the main view model's console, or
        /// brings it forward when it is already open.
        /// </summary>
        private void ShowConsole_Click(object sender, global::Avalonia.Interactivity.RoutedEventArgs e)
        {
            if (console == null)
            {
                console = new Window
                {
                    Title = "Serial Console",
                    Width = 640,
                    Height = 480,
                    Content = new SerialConsoleView(),
                    DataContext = (DataContext as ViewModels.MainWindowViewModel)?.SerialConsole
                };
                console.Closed += (_, __) => console = null;
                console.Show(this);
            }
            console.Activate();
        }

    }
}
