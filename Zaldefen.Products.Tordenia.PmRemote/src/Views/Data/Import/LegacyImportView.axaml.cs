/*
 * Code-behind that loads the paired markup, which holds only an empty DockPanel.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Import;

public partial class LegacyImportView : UserControl
{
    public LegacyImportView ()
    {
        this.InitializeComponent();
    }

    private void InitializeComponent() => global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
}
