/*
 * Hosts a grid whose rows bind by reflection to TransformerInfoTable on the inherited data
 * context.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.TestData.Reports.Widgets
{
    public partial class TransformerInfoTableWidget : UserControl
    {
        public TransformerInfoTableWidget()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
