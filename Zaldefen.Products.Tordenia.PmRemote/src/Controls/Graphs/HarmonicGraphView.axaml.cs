/*
 * Loads three stacked phase plots, each visible only while its bound enable flag is true.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs;

public class HarmonicGraphView : UserControl
{
  public HarmonicGraphView()
  {
    this.InitializeComponent();
  }

  public void InitializeComponent(bool loadXaml = true)
  {
    if(loadXaml)
      AvaloniaXamlLoader.Load(this);
  }
}
