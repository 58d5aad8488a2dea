/*
 * Code-behind whose constructor loads the view's XAML markup into itself.
 */
using Avalonia.Markup.Xaml;
using Avalonia.Controls;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.LoadBox;

public class LoadboxDeviceControlView : UserControl
{
    public LoadboxDeviceControlView()
    {
        InitializeComponent();
    }
    /// <summary>
    /// With false, no markup loads and the view stays empty.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml) AvaloniaXamlLoader.Load(this);
    }
}
