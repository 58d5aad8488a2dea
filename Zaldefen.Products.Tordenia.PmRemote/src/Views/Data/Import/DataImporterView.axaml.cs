/*
 * Code-behind for a user control; its constructor only loads the paired XAML markup.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Import;

public partial class DataImporterView : UserControl
{
    public DataImporterView ()
    {
        this.InitializeComponent();
    }

    private void InitializeComponent() => global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
}
