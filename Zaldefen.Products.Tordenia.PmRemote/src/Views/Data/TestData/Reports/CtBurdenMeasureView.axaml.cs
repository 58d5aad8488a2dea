/*
 * Code-behind for the burden report page: construction loads its markup, which lays out the styled
 * logos, title and report widgets.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Media.Imaging;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.TestData.Reports
{
    public class CtBurdenMeasureView : UserControl
    {
        public CtBurdenMeasureView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }

        /// <summary>
        /// Loads the markup only when loadXaml is true; the constructor instead uses the
        /// parameterless overload, which always loads.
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
