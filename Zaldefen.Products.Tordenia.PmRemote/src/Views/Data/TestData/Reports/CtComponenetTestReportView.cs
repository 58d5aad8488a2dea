/*
 * Builds the report view by loading its paired XAML markup, which holds all layout and data
 * bindings; the class itself adds no state or logic.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media;
using global::Avalonia.Data;
using global::Avalonia.Markup.Xaml.Styling;
namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.TestData.Reports;

public class CtComponenetTestReportView : UserControl
{
    /// <summary>
    /// Default Constructor
    /// </summary>            
    public CtComponenetTestReportView()
    {
        // With no argument, loadXaml defaults to true, so the markup always loads here; passing
        // false would leave the control without content.
        InitializeComponent();
    }
    
    /// <summary>
    /// InitializeComponent
    /// </summary>
    /// <param name="loadXaml">Indicates whether yo load the xaml.</param>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
