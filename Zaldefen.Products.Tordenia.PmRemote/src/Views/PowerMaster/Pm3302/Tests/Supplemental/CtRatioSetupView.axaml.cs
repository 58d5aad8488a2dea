/*
 * Only loads the ratio test setup screen's markup, adding no behaviour.
 */
#nullable enable

using Avalonia.Controls;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests.Supplemental;

public partial class CtRatioSetupView : UserControl {
	public CtRatioSetupView() {
		InitializeComponent();
	}

	private void InitializeComponent() => global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
}
