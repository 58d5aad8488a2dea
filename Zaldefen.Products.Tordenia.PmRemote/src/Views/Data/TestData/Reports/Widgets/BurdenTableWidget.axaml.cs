/*
 * Loads the widget's XAML layout, whose two grids bind by reflection to the data context.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.TestData.Reports.Widgets;

public partial class BurdenTableWidget : UserControl
{
    public BurdenTableWidget()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Builds the controls declared in the XAML onto this instance.
    /// </summary>
    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
