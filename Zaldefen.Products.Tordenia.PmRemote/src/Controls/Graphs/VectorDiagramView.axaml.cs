/*
 * Code-behind whose constructor loads the vector diagram view's markup.
 */
using Avalonia.Controls;

namespace Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs;

public partial class VectorDiagramView : UserControl
{
    public VectorDiagramView()
    {
        this.InitializeComponent();
    }

    private void InitializeComponent() => global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
}
