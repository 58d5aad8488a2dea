/*
 * Code-behind that only loads the paired XAML layout; everything the view displays comes through
 * that layout's bindings.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Supplemental;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests.Supplemental;

public partial class ProbeConnectView : UserControl
{
    public ProbeConnectView()
    {
        // Without this load the control has no child content and none of the layout's bindings
        // exist.
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
