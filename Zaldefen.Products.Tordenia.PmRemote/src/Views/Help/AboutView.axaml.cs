/*
 * Builds the view's controls by loading its paired markup into this instance when constructed.
 */
using Avalonia.Markup.Xaml;
using Avalonia;
using Avalonia.Controls;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Help;

public partial class AboutView : UserControl {
    public AboutView() {
        // Without this call the view shows nothing.
        InitializeComponent();
    }

    private void InitializeComponent() {
        AvaloniaXamlLoader.Load(this);
    }
}
