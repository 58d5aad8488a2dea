/*
 * Code-behind whose constructor only builds the control from its markup layout.
 */
using Avalonia.Controls;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.TestData.Reports
{
    public partial class OverallReportView : UserControl
    {
        public OverallReportView()
        {
            // Loads the markup layout; without this call the control shows nothing.
            InitializeComponent();
        }

        private void InitializeComponent() => global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
    }
}
