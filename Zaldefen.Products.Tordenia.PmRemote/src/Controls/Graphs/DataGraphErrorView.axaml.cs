/*
 * Loads the markup for a centred, bordered notice whose bold text is bound to Message.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs;

public class DataGraphErrorView : UserControl
{
  public DataGraphErrorView()
  {
    this.InitializeComponent();
  }

  public void InitializeComponent(bool loadXaml = true)
  {
    if(loadXaml)
      AvaloniaXamlLoader.Load(this);
  }
}
