/*
 * Builds the overall test view by loading its XAML markup when constructed.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests;

public partial class OverallTestView : UserControl
{
    public OverallTestView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Loads the XAML that belongs to this class at runtime.
    /// </summary>
    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
