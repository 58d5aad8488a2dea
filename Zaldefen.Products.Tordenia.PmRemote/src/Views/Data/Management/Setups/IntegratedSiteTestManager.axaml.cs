/*
 * Code-behind that only loads the paired XAML layout, whose grid, checkbox and buttons act solely
 * through bindings on the data context.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Management.Setups
{
    public class IntegratedSiteTestManager : UserControl
    {
        public IntegratedSiteTestManager()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
