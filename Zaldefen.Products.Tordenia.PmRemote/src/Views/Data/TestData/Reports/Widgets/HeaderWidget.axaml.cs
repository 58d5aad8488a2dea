/*
 * Builds the report header by loading its paired XAML layout, whose bindings read values from the
 * control's data context.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.TestData.Reports.Widgets;

/// <summary>
/// Header section of a service report
/// </summary>
public class HeaderWidget : UserControl
{
    public HeaderWidget()
    {
        // Without this load the control has no child elements and shows nothing.
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
