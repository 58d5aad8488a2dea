/*
 * Loads a six-cell hotkey grid whose buttons look up their commands by name on the DataContext
 * when the app runs.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests.Supplemental;

public partial class ProbeConnectView_HotKey : UserControl
{
    public ProbeConnectView_HotKey()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
