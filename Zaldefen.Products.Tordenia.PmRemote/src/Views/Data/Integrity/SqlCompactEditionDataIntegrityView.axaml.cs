/*
 * Code-behind for a user control; its constructor only runs InitializeComponent to load the paired
 * XAML layout.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Integrity;

public partial class SqlCompactEditionDataIntegrityView : UserControl
{
    public SqlCompactEditionDataIntegrityView()
    {
        InitializeComponent();
    }

    private void InitializeComponent() => global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
}
