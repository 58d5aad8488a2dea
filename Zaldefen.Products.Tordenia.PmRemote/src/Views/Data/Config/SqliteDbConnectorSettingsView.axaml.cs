/*
 * Loads the markup of the database-location picker, whose bindings come from the data context.
 */
using Avalonia.Controls;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Config;

public partial class SqliteDbConnectorSettingsView : UserControl
{
    public SqliteDbConnectorSettingsView()
    {
        InitializeComponent();
    }

    private void InitializeComponent() => global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
}
