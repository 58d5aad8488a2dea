/*
 * Builds the phantom load test screen from its XAML layout, whose reflection bindings find Focus,
 * ReleaseFocusCommand and RunTestCommand on whatever DataContext is assigned.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests.Runners;

public partial class PhantomLoadTestRunner : UserControl
{
    public PhantomLoadTestRunner()
    {
        // Runs in the constructor so the XAML child controls exist before the screen is shown.
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
