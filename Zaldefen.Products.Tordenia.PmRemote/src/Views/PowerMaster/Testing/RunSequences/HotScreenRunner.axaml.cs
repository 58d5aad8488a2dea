/*
 * Constructor only loads markup that binds the data context's Focus property to a NavNodeView's
 * Child.
 */
using Avalonia;
using Avalonia.Controls;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Testing.RunSequences;

public partial class HotScreenRunner : UserControl {
	public HotScreenRunner () => InitializeComponent ();

	private void InitializeComponent() => global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
}
