/*
 * Avalonia user control that builds its visual content by loading its paired XAML markup during
 * construction.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace ObveDex.Products.LoadBox.Apps.Configurator.Views
{
    public partial class FpgaImageLoadView : UserControl
    {
        public FpgaImageLoadView()
        {
            // The control's XAML-defined content exists only after this call returns.
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
