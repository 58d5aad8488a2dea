/*
 * Loads the editor's markup and adds nothing else; every field binds by name to whatever data
 * context the host assigns.
 */
using Avalonia.Controls;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Management.Setups
{
    /// <summary> An editor for an integrated site test setup </summary>

    public partial class IntegratedSiteTestEditor : UserControl
    {

        public IntegratedSiteTestEditor()
        {
            // Builds the controls declared in the markup; without this call the editor shows
            // nothing.
            InitializeComponent();
        }

        private void InitializeComponent() => global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
    }
}
