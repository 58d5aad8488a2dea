/*
 * Code-behind for the news widget; its constructor loads the fixed markup layout.
 */
using Avalonia.Controls;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Main.Widgets;

public partial class ExampleWidgetView : UserControl
{
    public ExampleWidgetView()
    {
        InitializeComponent();
    }

    private void InitializeComponent() => global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
}
