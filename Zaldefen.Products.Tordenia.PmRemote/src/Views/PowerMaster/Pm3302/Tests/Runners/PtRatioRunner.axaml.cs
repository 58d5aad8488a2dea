/*
 * Avalonia user control whose constructor only loads its paired XAML layout.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests.Runners;

public partial class PtRatioRunner : UserControl
{
    public PtRatioRunner()
    {
        // Builds the controls and bindings from the markup; skipping it leaves the screen empty.
        InitializeComponent();
    }

    private void InitializeComponent() => global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
}
