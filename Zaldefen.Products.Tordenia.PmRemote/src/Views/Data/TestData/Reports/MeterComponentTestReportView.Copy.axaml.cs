/*
 * Code-behind for the meter component test report control; loading the XAML in the constructor
 * builds the layout, whose bindings then read from the DataContext.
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
            // Binds to the parameterless overload, since C# prefers it over one with an optional
            // parameter.
            InitializeComponent();
        }

        void InitializeComponent ()
        {
            AvaloniaXamlLoader.Load( this );
        }

        public void InitializeComponent ( bool loadXaml = true )
        {
            if ( loadXaml ) {
                AvaloniaXamlLoader.Load( this );
            }
        }
    }
}
