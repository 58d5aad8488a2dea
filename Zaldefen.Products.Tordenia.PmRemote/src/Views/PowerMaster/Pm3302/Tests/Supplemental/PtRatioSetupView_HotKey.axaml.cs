/*
 * Loads a hotkey grid with back in the first cell and continue in the last; both commands are
 * found by name on the DataContext.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests.Supplemental;

public partial class PtRatioSetupView_HotKey : UserControl
{
    public PtRatioSetupView_HotKey()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
