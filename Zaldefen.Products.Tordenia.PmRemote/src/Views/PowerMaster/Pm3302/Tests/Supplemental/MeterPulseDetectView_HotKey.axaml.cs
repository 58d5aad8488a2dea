/*
 * Loads the markup's back, skip and start buttons, whose commands bind by name from the data
 * context.
 */
using Avalonia.Controls;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests.Supplemental;

public partial class MeterPulseDetectView_HotKey : UserControl
{
    public MeterPulseDetectView_HotKey()
    {
        InitializeComponent();
    }

    private void InitializeComponent() => global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
}
