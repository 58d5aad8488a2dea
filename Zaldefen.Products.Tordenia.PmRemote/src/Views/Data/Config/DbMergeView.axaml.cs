/*
 * Loads the server-list layout and forwards each grid selection change to the view model's
 * item-selected command.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Config;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Config;

public class DbMergeView : UserControl {
    public DbMergeView() {
        InitializeComponent();
    }

    private void InitializeComponent() {
        AvaloniaXamlLoader.Load(this);
    }

    private void DataGrid_SelectedItemChanged(object? sender, SelectionChangedEventArgs e) {
        // Does nothing unless DataContext is a DbMergeViewModel; the command receives no
        // parameter.
        if (DataContext is DbMergeViewModel vm) vm.ItemSelectedCommand.Execute (null);
    }
}
