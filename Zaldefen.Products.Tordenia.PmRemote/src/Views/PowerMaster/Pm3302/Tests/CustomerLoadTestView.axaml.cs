/*
 * Loads the view's XAML on construction; the markup vertically centres a registration panel bound
 * to per-phase and system meter readings.
 */
#pragma warning disable CS0618
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests;

public class CustomerLoadTestView : UserControl
{
    public CustomerLoadTestView()
    {
        InitializeComponent();
    }

    private void    InitializeComponent() => AvaloniaXamlLoader.Load(this);
    /// <summary>
    /// Public overload; passing false skips loading the markup.
    /// </summary>
    public void     InitializeComponent(bool loadXaml = true) { if (loadXaml) { AvaloniaXamlLoader.Load(this); } }
}
