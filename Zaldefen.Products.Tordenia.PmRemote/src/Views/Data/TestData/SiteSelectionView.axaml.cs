/*
 * Code-behind whose constructor loads the paired markup, creating the grid, filter panel and
 * buttons that bind to the data context.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Views.Data.Management.Filters;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.TestData
{
    public partial class SiteSelectionView : UserControl
    {
        public SiteSelectionView()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Without this load the control stays empty.
        /// </summary>
        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
