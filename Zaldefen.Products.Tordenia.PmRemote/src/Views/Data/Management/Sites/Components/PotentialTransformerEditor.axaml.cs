/*
 * Loads the potential transformer editor's XAML layout; this class sets no data context, so the
 * bindings resolve against whatever context the control inherits.
 */
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Management.Sites.Components
{
    /// <summary>
    /// Editor for TransformerReference when used for a potential transformer
    /// </summary>
    public partial class PotentialTransformerEditor : global::Avalonia.Controls.UserControl
    {
        public PotentialTransformerEditor()
        {
            // Runs in the constructor so the controls defined in the markup exist before the view
            // is used.
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
