/*
 * Code-behind for the hotkey bar; its markup binds Back and Continue by reflection to
 * CancelCommand and ConfirmCommand on the DataContext.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Sites;

/// <summary>
/// Interaction logic for SiteSessionSetupView_HotKey.axaml
/// </summary>
public partial class SiteSessionSetupView_HotKey : UserControl
{
  /// <summary>
  /// default class constructor
  /// </summary>
  public SiteSessionSetupView_HotKey()
  {
    // Without this load the control shows no buttons.
    InitializeComponent();
  }

  private void InitializeComponent()
  {
    AvaloniaXamlLoader.Load(this);
  }
}
