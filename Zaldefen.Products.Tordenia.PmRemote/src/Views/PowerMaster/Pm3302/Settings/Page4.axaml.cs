/*
 * Code-behind whose constructor loads this view's markup through AvaloniaXamlLoader; the controls
 * and bindings are defined in that markup.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Settings;

public class Page4 : UserControl
{
    public Page4()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }

    /// <summary>
    /// Passing false skips loading. The constructor calls the parameterless overload, which C#
    /// prefers over this one.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
