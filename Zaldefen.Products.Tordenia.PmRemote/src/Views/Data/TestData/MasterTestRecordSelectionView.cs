/*
 * Loads the record-selection markup and can keep references to its tab control and three grids,
 * which are looked up by name once the markup is loaded.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.TestData
{
    public class MasterTestRecordSelectionView : UserControl
    {
        internal TabControl tabControl;
        internal DataGrid TestsGrid;
        internal DataGrid MeterTestsGrid;
        internal DataGrid CTTestsGrid;

        public MasterTestRecordSelectionView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The constructor's argument-free call binds here, which only loads markup and leaves the
        /// grid fields unset.
        /// </summary>
        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }

        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
        }
        /// <summary>
        /// The lookups run even when loadXaml is false, so they then rely on markup loaded earlier.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {            
            if (loadXaml)
            {
                AvaloniaXamlLoader.Load(this);                
            }
            
            tabControl = this.FindControl<TabControl>("tabControl");
            TestsGrid = this.FindControl<DataGrid>("TestsGrid");
            MeterTestsGrid = this.FindControl<DataGrid>("MeterTestsGrid");
            CTTestsGrid = this.FindControl<DataGrid>("CTTestsGrid");
        }
    }
}
