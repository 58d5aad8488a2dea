/*
 * Code-behind for the site navigation view; the constructor loads the markup that shows the
 * focused step.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Sites
{
    public class SiteNavigationView : UserControl
    {
        public SiteNavigationView()
        {
            InitializeComponent();
        }
        private void InitializeComponent() => AvaloniaXamlLoader.Load(this);
        /// <summary>
        /// Loads the markup only when loadXaml is true.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
            {
                AvaloniaXamlLoader.Load(this);
            }
        }
    }
}
