/*
 * Builds the widget when it is constructed by loading the XAML markup paired with this class.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.TestData.Reports.Widgets;

public class PtRatioTablesWidget : UserControl {

    public PtRatioTablesWidget() {
        InitializeComponent();
    }
    /// <summary>
    /// Without this load, the control would stay empty and show no grid.
    /// </summary>
    private void InitializeComponent() {
        AvaloniaXamlLoader.Load(this);
    }
}
