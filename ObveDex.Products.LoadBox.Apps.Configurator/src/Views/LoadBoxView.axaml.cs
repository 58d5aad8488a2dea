/*
 * Code-behind for an Avalonia user control that builds its visual tree from markup when
 * constructed.
 */
using Avalonia.Controls;

namespace ObveDex.Products.LoadBox.Apps.Configurator.Views
{
    public partial class LoadBoxView : UserControl
    {
        public LoadBoxView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads and applies the XAML paired with this class onto this instance.
        /// </summary>
        private void InitializeComponent() => global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
    }
}
