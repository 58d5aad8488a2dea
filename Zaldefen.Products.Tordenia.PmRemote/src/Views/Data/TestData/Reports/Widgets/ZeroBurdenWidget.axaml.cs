/*
 * Hosts a grid bound by reflection to ZeroBurdenTable rows on the inherited data context.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.TestData.Reports.Widgets
{
    public partial class ZeroBurdenWidget : UserControl
    {
        public ZeroBurdenWidget()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
