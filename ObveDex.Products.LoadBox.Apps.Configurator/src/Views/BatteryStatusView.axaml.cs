/*
 * Avalonia user control with no logic of its own; all its content comes from its paired XAML.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace ObveDex.Products.LoadBox.Apps.Configurator.Views
{
    public class BatteryStatusView : UserControl
    {
        public BatteryStatusView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Without this XAML load, called from the constructor, the control would have no content.
        /// </summary>
        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
