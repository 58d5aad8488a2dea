/*
 * Code-behind that only loads the markup; key and submit bindings resolve against the assigned
 * DataContext.
 */
using Avalonia.Controls;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Misc;

public partial class StartingLicenseInputView : UserControl
{
    public StartingLicenseInputView()
    {
        InitializeComponent();
    }

    private void InitializeComponent() => global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
}
