/*
 * Loads the phase-row markup, whose checkboxes and number fields bind two-way to the data context.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.LoadBox;

public class PhaseControlView : UserControl
{
	public PhaseControlView()
	{
		AvaloniaXamlLoader.Load(this);
	}
}
