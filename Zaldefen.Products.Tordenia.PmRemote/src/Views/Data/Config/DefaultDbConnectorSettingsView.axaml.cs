/*
 * Code-behind that loads the view's markup and, when the grid's selection changes, runs the bound
 * view model's item-selected command with no argument.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Config;

/// <summary>
/// Interaction logic for DefaultDbConnectorSettingsView.axaml
/// </summary>
public  class DefaultDbConnectorSettingsView : UserControl
{
  public DefaultDbConnectorSettingsView()
  {
    this.InitializeComponent();
  }

  private void InitializeComponent()
  {
    AvaloniaXamlLoader.Load(this);
  }

  private void DataGrid_SelectedItemChanged(object? sender, SelectionChangedEventArgs e)
  {
    // Does nothing when the DataContext is any other type.
    if (this.DataContext is ViewModels.Data.Config.DefaultDbConnectorSettingsViewModel vm)
      vm.ItemSelectedCommand.Execute(null);
  }

  /// <summary>
  /// Loads the markup only when loadXaml is true.
  /// </summary>
  public void InitializeComponent(bool loadXaml = true)
  {
    if (loadXaml is true)
    {
      this.InitializeComponent();
    }
  }
}
