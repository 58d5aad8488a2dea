/*
 * Loads this filter panel's XAML layout when constructed; its bindings rely on a data context
 * supplied from outside.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Management.Filters;

public partial class SiteFilter : UserControl 
{
    public SiteFilter()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
