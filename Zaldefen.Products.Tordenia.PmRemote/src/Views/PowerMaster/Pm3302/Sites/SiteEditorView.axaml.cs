/*
 * Code-behind whose constructor loads this control's XAML markup through AvaloniaXamlLoader.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Sites;

public class SiteEditorView : UserControl
{
	public SiteEditorView()
	{
		this.InitializeComponent();
	}

	private void InitializeComponent()
	{
		AvaloniaXamlLoader.Load(this);
	}

	/// <summary>
	/// Loads the markup only when loadXaml is true; otherwise it does nothing.
	/// </summary>
	public void InitializeComponent(bool loadXaml = true) {
		if (loadXaml)
		{
			AvaloniaXamlLoader.Load(this);
		}
	}
}
