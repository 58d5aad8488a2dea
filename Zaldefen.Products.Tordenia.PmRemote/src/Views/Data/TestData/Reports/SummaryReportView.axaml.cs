/*
 * Code-behind for the summary report view, which only loads its markup.
 */
using Avalonia.Controls;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.TestData.Reports;

public partial class SummaryReportView : UserControl
{
    public SummaryReportView()
    {
        InitializeComponent();
    }

    private void InitializeComponent() => global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
}
