/*
 * Avalonia user control that loads its XAML layout when constructed.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace ObveDex.Products.LoadBox.Apps.Configurator.Views.Wfg.Calibration;

public class ChannelCalibrationView : UserControl
{
    public ChannelCalibrationView()
    {
        InitializeComponent();
    }
    /// <summary>
    /// Passing false skips loading the markup layout.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load(this);
    }
}
