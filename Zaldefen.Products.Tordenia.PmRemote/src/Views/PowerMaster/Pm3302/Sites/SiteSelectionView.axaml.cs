/*
 * Loads the paired XAML markup, which builds the single-selection site table, when the control is
 * constructed.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Sites;

public class SiteSelectionView : UserControl
{
    public SiteSelectionView()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
