/*
 * Code-behind whose constructor builds the control's visual tree from its markup.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Management.Sites.Components
{
    public partial class PotentialTransformerManager : UserControl
    {
        public PotentialTransformerManager()
        {
            // Without this call the control would stay empty.
            InitializeComponent();
        }

        private void InitializeComponent() => AvaloniaXamlLoader.Load(this);
    }
}
