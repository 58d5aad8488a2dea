/*
 * Construction loads the paired markup into this control; its buttons find their commands by name
 * on the data context.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests;

public class TransformerTestView_HotKey : UserControl
{
    public TransformerTestView_HotKey()
    {
        // Resolves to the parameterless overload, which C# prefers over one that needs a default
        // argument.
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
