/*
 * Code-behind for an Avalonia user control whose content comes from its XAML, loaded when
 * constructed.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
namespace ObveDex.Products.LoadBox.Apps.Configurator.Views.Wfg.Calibration;

public class GainModeCalibrationView : UserControl
{
    public GainModeCalibrationView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Passing false skips loading the XAML, so the control gets no markup-defined content.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
