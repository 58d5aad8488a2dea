/*
 * Code-behind that loads the home view's markup layout when constructed.
 */
using Avalonia.Controls;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Main;

public partial class HomeMenuView : UserControl
{
    public HomeMenuView()
    {
        InitializeComponent();
    }

    private void InitializeComponent() => global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
}
