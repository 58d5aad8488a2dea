/*
 * Builds the licence activation panel from its markup; key entry and the buttons work only through
 * data binding.
 */
using Avalonia.Controls;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Misc;

public partial class LicenseKeyActivationView : UserControl
{
    public LicenseKeyActivationView()
    {
        // Creates the controls declared in the markup; without it the view is empty.
        InitializeComponent();
    }

    private void InitializeComponent() => global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
}
