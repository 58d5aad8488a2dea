/*
 * Constructor only loads markup whose restart, back and continue buttons bind data-context
 * commands by reflection.
 */
using Avalonia.Controls;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Testing;

public partial class TestBaseView_HotKey : UserControl {
	public TestBaseView_HotKey () => InitializeComponent ();

	private void InitializeComponent() => global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
}
