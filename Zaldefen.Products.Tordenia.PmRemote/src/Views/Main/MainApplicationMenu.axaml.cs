/*
 * Window code-behind whose constructor loads the main window's markup layout.
 */
using Avalonia.Controls;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Main;

public partial class MainApplicationMenu : Window
{
    public MainApplicationMenu()
    {
        InitializeComponent();
    }

    private void InitializeComponent() => global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
}
