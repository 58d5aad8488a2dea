/*
 * Code-behind for a user control; its constructor only loads the paired XAML layout.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Export;

public partial class TestDataExportView : UserControl
{
    public TestDataExportView ()
    {
        this.InitializeComponent();
    }

    private void InitializeComponent() => global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
}
