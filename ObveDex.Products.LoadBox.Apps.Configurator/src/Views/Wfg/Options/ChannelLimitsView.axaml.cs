/*
 * Avalonia user control whose constructor builds its content by loading the matching XAML markup.
 */
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Styling;

namespace ObveDex.Products.LoadBox.Apps.Configurator.Views.Wfg.Options
{
    public class ChannelLimitsView : UserControl
    {
        public ChannelLimitsView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Passing false skips the XAML load, leaving the control without its markup-defined
        /// content.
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
