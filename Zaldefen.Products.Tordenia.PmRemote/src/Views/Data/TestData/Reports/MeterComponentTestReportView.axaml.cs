/*
 * Code-behind for the meter component test report control: the constructor loads the markup, which
 * builds the layout whose bindings then read from the inherited DataContext.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Zaldefen.Avalonia;
using static Zaldefen.Products.Tordenia.PmRemote.Properties.Strings;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.TestData.Reports
{
    public partial class MeterComponentTestReportView : UserControl
    {
        public MeterComponentTestReportView ()
        {
            // Resolves to the parameterless overload, which C# prefers over one with an optional
            // parameter.
            InitializeComponent();
        }

        void InitializeComponent ()
        {
            AvaloniaXamlLoader.Load( this );
        }

        public void InitializeComponent ( bool loadXaml = true )
        {
            // With false, no markup is loaded and the control stays empty.
            if ( loadXaml ) {
                AvaloniaXamlLoader.Load( this );
            }
        }
    }
}
