/*
 * Code-behind for the main window: the constructor loads the window's XAML markup, which supplies
 * its layout and bindings.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Markup.Xaml;

#nullable disable
namespace Zaldefen.Products.Tordenia.PmRemote.Views.Main
{
  public class ExampleWindow : Window
  {
    public ExampleWindow() => this.InitializeComponent();

    /// <summary>
    /// With loadXaml false the method returns before loading, so no markup content is attached.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true, bool attachDevTools = true)
    {
      if (!loadXaml) return;
      AvaloniaXamlLoader.Load(this);
    }
  }
}
