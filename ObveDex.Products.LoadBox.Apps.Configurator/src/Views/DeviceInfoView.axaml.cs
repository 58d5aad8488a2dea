/*
 * Defines an Avalonia user control whose constructor builds its content by loading the matching
 * XAML.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace ObveDex.Products.LoadBox.Apps.Configurator.Views;

public class DeviceInfoView : UserControl
{
    public DeviceInfoView()
    {
        InitializeComponent();
    }
    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
