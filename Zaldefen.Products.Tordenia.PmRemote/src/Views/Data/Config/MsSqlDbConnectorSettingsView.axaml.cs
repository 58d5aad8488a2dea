/*
 * Builds the settings control by loading its XAML markup; all fields and bindings are defined
 * there.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Config;

public partial class MsSqlDbConnectorSettingsView : UserControl
{
    public MsSqlDbConnectorSettingsView()
    {
        // Without this call, the control has no child elements and shows nothing.
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
