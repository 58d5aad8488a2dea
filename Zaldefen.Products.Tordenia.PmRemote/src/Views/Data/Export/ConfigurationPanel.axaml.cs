/*
 * Loads markup whose NavNodeView binds Child to the data context's Focus, wrapping a centered
 * options button.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Export;

public partial class ConfigurationPanel : UserControl
{
    public ConfigurationPanel()
    {
        this.InitializeComponent();
    }

    private void InitializeComponent() => global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
}
