/*
 * Code-behind for the site-selection hotkey bar, which only loads its markup.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Sites;

public partial class SiteSelectionView_HotKey : UserControl
{
    public SiteSelectionView_HotKey()
    {
        // The bound buttons exist only after this load.
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
