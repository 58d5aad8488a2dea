/*
 * Code-behind that loads the matching XAML markup into this user control when it is constructed.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Avalonia.Views;

public class ProgressDialogView : UserControl
{
    public ProgressDialogView()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
         AvaloniaXamlLoader.Load(this);
    }
}
