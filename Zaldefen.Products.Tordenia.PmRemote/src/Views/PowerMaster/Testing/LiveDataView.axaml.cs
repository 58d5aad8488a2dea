/*
 * Code-behind for a user control whose constructor only loads its compiled markup layout.
 */
using Avalonia.Controls;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Testing;

public partial class LiveDataView : UserControl {
	public LiveDataView () => InitializeComponent ();

	private void InitializeComponent() => global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
}
