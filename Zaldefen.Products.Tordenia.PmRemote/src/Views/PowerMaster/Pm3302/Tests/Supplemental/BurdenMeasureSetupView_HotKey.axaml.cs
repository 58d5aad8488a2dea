/*
 * Loads the key bar markup, whose back and continue buttons run the data context's cancel and
 * confirm commands.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests.Supplemental;

public partial class BurdenMeasureSetupView_HotKey : UserControl {
	public BurdenMeasureSetupView_HotKey() {
		InitializeComponent();
	}

	private void InitializeComponent() => global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
}
