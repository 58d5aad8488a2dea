/*
 * Avalonia user control whose layout comes from its paired XAML markup.
 */
using Avalonia.Controls;

namespace ObveDex.Products.LoadBox.Apps.Configurator.Views;

public partial class PowerStatusView : UserControl
{
    public PowerStatusView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Builds the control's children from that markup onto this instance.
    /// </summary>
    private void InitializeComponent() => global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
}
