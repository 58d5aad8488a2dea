/*
 * Code-behind for the key bar control; the constructor loads its markup, whose buttons bind to
 * cancel, reset and confirm commands.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Sites
{
    public class SiteEditorView_HotKey : UserControl
    {
        public SiteEditorView_HotKey()
        {
            InitializeComponent();
        }
        private void InitializeComponent() => AvaloniaXamlLoader.Load(this);
        /// <summary>
        /// Loads the markup only when loadXaml is true; the constructor calls the parameterless
        /// overload instead.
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
