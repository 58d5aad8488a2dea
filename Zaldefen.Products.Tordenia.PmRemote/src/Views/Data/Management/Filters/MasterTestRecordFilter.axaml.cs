/*
 * Code-behind that only loads the filter panel's XAML layout; all filtering comes from its
 * bindings.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Management.Filters;

public class MasterTestRecordFilter : UserControl
{
	public MasterTestRecordFilter()
	{
		this.InitializeComponent();
	}

	private void InitializeComponent()
	{
		AvaloniaXamlLoader.Load(this);
	}
	
	/// <summary>
	/// Passing false loads no XAML, so the control is left without content.
	/// </summary>
	public void InitializeComponent(bool loadXaml = true)
	{
		if (loadXaml)
			AvaloniaXamlLoader.Load(this);
	}
}
