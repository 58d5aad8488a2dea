/*
 * Code-behind that builds the export options panel by loading its paired XAML markup when
 * constructed.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export.Vendor
{
    public class IvueOptionsPanel : UserControl
    {
        public IvueOptionsPanel()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Passing false skips loading, so the control has none of its markup-defined content.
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
