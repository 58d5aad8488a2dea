/*
 * Code-behind for the analyzer connection screen; building the control loads its markup.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Connection;

public class ConnectorView : UserControl
{
  public ConnectorView()
  {
    InitializeComponent();
  }

  /// <summary>
  /// Builds the child controls and bindings declared in the paired markup.
  /// </summary>
  private void InitializeComponent()
  {
    AvaloniaXamlLoader.Load(this);
  }
}
