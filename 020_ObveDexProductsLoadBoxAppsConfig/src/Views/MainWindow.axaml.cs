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

    }
}
