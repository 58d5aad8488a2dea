/*
 * Builds a user control whose content comes entirely from its paired markup, loaded once during
 * construction.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Analysis;


public class SiteAnalysisView : UserControl
{
	public SiteAnalysisView()
	{
		InitializeComponent();
	}

	private void InitializeComponent()
	{
		AvaloniaXamlLoader.Load(this);
	}
}
