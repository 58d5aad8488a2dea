/*
 * User control whose constructor loads its paired XAML markup to build its visual content.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.Templates;

namespace Zaldefen.Avalonia.Views
{
  public class DefaultDialogView : UserControl
  {
    public DefaultDialogView()
    {
      // Resolves to the parameterless private overload, because C# prefers a candidate needing no
      // default arguments.
      this.InitializeComponent();
    }

    private void InitializeComponent()
    {
      AvaloniaXamlLoader.Load(this);
    }

    public void InitializeComponent(bool loadXaml = true)
    {
      if (loadXaml)
      {
        AvaloniaXamlLoader.Load(this);
      }
    }
  }
}
