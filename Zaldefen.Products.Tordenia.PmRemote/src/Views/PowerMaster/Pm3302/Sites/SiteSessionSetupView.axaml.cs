/*
 * Code-behind for the session setup form; the technician names and comment travel only through
 * DataContext bindings.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Sites;

public partial class SiteSessionSetupView : UserControl
{
    public SiteSessionSetupView()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
