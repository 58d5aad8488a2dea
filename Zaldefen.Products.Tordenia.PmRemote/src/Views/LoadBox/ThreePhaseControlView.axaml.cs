/*
 * Loads markup that lists each item of the data context's PhaseControls collection.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.LoadBox;

public class ThreePhaseControlView : UserControl
{
	public ThreePhaseControlView()
	{
		AvaloniaXamlLoader.Load(this);
	}
}
