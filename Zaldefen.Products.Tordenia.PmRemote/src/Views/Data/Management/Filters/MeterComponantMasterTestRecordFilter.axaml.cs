/*
 * Code-behind for a filter panel whose layout and data bindings come from the paired XAML, loaded
 * once in the constructor.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Management.Filters
{

    public class MeterComponantMasterTestRecordFilter : UserControl
    {
        public MeterComponantMasterTestRecordFilter()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
