/*
 * Code-behind that only loads the markup, which uses bindings to switch between one combined
 * waveform plot and three per-phase plots.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs
{
    public partial class WaveformGraphView : UserControl
    {
        #region Constructors

        public WaveformGraphView()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Methods

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }

        #endregion
    }
}
