/*
 * Window that loads its paired XAML markup when it is constructed.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Styling;
using Zaldefen.Mvvm.Services.Dialog;

namespace Zaldefen.Avalonia.Views
{
  public class DialogWindow : Window
  {
    public DialogWindow()
    {
      this.InitializeComponent();
    }

    private void InitializeComponent()
    {
      AvaloniaXamlLoader.Load(this);
    }

    /// <summary>
    /// Passing loadXaml as false skips loading, so the markup's content is never applied to the
    /// window.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true, bool attachDevTools = true)
    {
      if (loadXaml)
      {
        AvaloniaXamlLoader.Load(this);
      }
    }
  }
}
