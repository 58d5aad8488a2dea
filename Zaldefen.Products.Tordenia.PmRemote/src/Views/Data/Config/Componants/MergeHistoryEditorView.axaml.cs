/*
 * Code-behind for the connection editor layout; its only work is loading the paired markup.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Zaldefen.Avalonia;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Config.Componants
{
    public partial class MergeHistoryEditorView : UserControl
    {
        public MergeHistoryEditorView()
        {
            // Builds the controls from markup; their bindings use a DataContext this class never
            // sets.
            this.InitializeComponent();
        }

        private void InitializeComponent() => global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
    }
}
