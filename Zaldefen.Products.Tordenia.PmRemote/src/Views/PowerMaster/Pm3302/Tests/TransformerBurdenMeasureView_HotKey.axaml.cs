/*
 * Constructing the control loads its paired markup, whose buttons bind by name to commands on the
 * data context.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests;

public class TransformerBurdenMeasureView_HotKey : UserControl
{
    public TransformerBurdenMeasureView_HotKey()
    {
        // C# picks the parameterless overload here over the one with an optional argument.
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
