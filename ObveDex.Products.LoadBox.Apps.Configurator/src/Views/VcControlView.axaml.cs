/*
 * Avalonia user control whose content comes from its paired XAML markup, loaded when the control
 * is constructed.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media;
using Avalonia.Controls.Primitives;
using Avalonia.Styling;

namespace ObveDex.Products.LoadBox.Apps.Configurator.Views
{
    public class VcControlView
        : UserControl
    {
        public VcControlView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passing false skips the markup load, leaving the control empty.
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
