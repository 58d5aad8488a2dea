/*
 * Loads the paired markup, whose lights, message and busy bar take their state from bindings on
 * the data context; the class adds no logic of its own.
 */
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Styling;

using static Avalonia.Controls.ColumnDefinitions;
using static Avalonia.Controls.RowDefinitions;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests.Supplemental
{
    public class PhantomLoadPulseDetectView : UserControl
    {
        public PhantomLoadPulseDetectView()
        {
            // Without this call the view stays empty.
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
