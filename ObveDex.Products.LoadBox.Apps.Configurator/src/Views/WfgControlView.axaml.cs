/*
 * Avalonia user control whose layout and content come entirely from its paired XAML markup, loaded
 * at construction.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace ObveDex.Products.LoadBox.Apps.Configurator.Views
{
    public partial class WfgControlView : UserControl
    {
        public WfgControlView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Parses and applies the matching XAML onto this instance; skipping it leaves the control
        /// empty.
        /// </summary>
        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
