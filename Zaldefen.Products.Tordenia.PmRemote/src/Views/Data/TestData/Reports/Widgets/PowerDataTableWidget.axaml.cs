/*
 * Builds the control by loading its markup, which defines the bound data grid, when constructed.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.TestData.Reports.Widgets;

public partial class PowerDataTableWidget : UserControl
{
    public PowerDataTableWidget()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
