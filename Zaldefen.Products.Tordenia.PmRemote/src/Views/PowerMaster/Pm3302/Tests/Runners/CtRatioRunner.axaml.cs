/*
 * Code-behind whose constructor loads the markup for the current-transformer ratio test screen.
 */
using Avalonia.Controls;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests.Runners;
public partial class CtRatioRunner: UserControl
{
    public CtRatioRunner()
    {
        InitializeComponent();
    }
    private void InitializeComponent()
    {
        global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
    }
}
