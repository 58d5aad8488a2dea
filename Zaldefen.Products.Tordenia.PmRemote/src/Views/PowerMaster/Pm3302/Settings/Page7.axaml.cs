/*
 * Code-behind for a settings user control that loads its paired XAML markup during construction.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Settings;

public class Page7 : UserControl
{
    public Page7() => InitializeComponent();
    private void InitializeComponent() =>
        AvaloniaXamlLoader.Load(this);
    /// <summary>
    /// Loads markup only when loadXaml is true; the constructor's argument-less call binds to the
    /// private overload instead.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true) 
    { 
        if(loadXaml)
            AvaloniaXamlLoader.Load(this); 
    }
}
