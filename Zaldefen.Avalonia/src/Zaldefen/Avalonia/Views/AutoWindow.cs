/*
 * A window that shows its DataContext as its content (through the app's data templates) and sizes
 * itself to it. Content set directly takes precedence.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;

namespace Zaldefen.Avalonia.Views;

public class AutoWindow : Window
{
    public AutoWindow()
    {
        SizeToContent = SizeToContent.WidthAndHeight;
        Bind(ContentProperty, this.GetObservable(DataContextProperty), BindingPriority.Style);
    }
}
