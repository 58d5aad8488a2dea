/*
 * Loads this control's XAML, whose indicators bind to the data context's ValidSignal,
 * PulseDetected, Pulsing, HasError and StatusMessage properties.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Shapes;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media;
using Avalonia.Styling;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests.Supplemental
{
    public class MeterPulseDetectView : UserControl
    {
        public MeterPulseDetectView()
        {
            // Without this load, the view has no visual content.
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
