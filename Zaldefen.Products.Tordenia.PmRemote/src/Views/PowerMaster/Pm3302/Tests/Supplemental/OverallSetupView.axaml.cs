/*
 * Loads the paired Avalonia markup into this control on construction, so its layout and bindings
 * come from that markup.
 */
using global::Avalonia.Controls;
using global::Avalonia.Markup.Xaml;
namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests.Supplemental;
public class OverallSetupView : UserControl
{
    public OverallSetupView()
    {
        InitializeComponent();
    }
    private void InitializeComponent()
    {
        global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
    }
    
    /// <summary>
    /// Passing false skips loading the markup.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
        }
    }
}
