/*
 * Code-behind that loads this control's XAML layout when it is constructed.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Comission.Legacy;
public class LegacyComissionView : UserControl
{
    public LegacyComissionView()
    {
        this.InitializeComponent(true);
    }

    /// <summary>
    /// False skips loading, which leaves the control without its content.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (!loadXaml)
        {
            return;
        }

        AvaloniaXamlLoader.Load(this);
    }
}
