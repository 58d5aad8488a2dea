/*
 * Code-behind that only loads its markup; the markup's bindings are resolved against whatever
 * DataContext this control receives.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Media;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests.Runners
{
    public partial class PtBurdenMeasureRunner : UserControl
    {
        public PtBurdenMeasureRunner()
        {
            // Without this load the control has no content.
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
