/*
 * Code-behind that builds the filter panel's controls from its markup when constructed.
 */
using Avalonia.Controls;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Management.Filters;

public partial class CtComponantMasterTestRecordFilter : UserControl
{
    public CtComponantMasterTestRecordFilter()
    {
        // Without this call the panel stays empty, because its layout comes from markup.
        InitializeComponent();
    }

    private void InitializeComponent() => global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
}
