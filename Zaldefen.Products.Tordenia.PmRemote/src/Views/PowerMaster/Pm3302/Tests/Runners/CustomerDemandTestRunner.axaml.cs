/*
 * Code-behind whose constructor loads the markup for the customer demand register test screen.
 */
using Avalonia.Controls;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests.Runners;
public partial class CustomerDemandTestRunner: UserControl
{
    public CustomerDemandTestRunner()
    {
        InitializeComponent();
    }
    private void InitializeComponent()
    {
        global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
    }
}
