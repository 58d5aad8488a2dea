using Avalonia.Controls;

namespace ObveDex.Products.LoadBox.Apps.Configurator.Views
{
    public partial class LoadBoxView : UserControl
    {
        public LoadBoxView()
        {
            InitializeComponent();
        }
    }
}
