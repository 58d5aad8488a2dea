using Avalonia.Controls;

namespace ObveDex.Products.LoadBox.Apps.Configurator.Views;

public partial class PowerStatusView : UserControl
{
    public PowerStatusView()
    {
        InitializeComponent();
    }
}
