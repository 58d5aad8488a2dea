/*
 * Code-behind for the site manager view that loads its XAML and finds its two named DataGrids.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Management.Sites;

public class SiteManager : UserControl
{
	internal global::Avalonia.Controls.DataGrid dgKeySites;

	internal global::Avalonia.Controls.DataGrid dgSiteList;

	public SiteManager()
	{
		this.InitializeComponent();
	}

	private void InitializeComponent()
	{
		AvaloniaXamlLoader.Load(this);
	}

	/// <summary>
	/// Passing false skips loading the XAML; a name not found in the name scope leaves its field
	/// null.
	/// </summary>
	public void InitializeComponent(bool loadXaml = true)
	{
		if (loadXaml)
		{
			AvaloniaXamlLoader.Load(this);
		}
        SiteManager siteManager = this;
        dgKeySites = (siteManager.FindNameScope()?.Find<global::Avalonia.Controls.DataGrid>("dgKeySites"));
        SiteManager siteManager2 = this;
        dgSiteList = (siteManager2.FindNameScope()?.Find<global::Avalonia.Controls.DataGrid>("dgSiteList"));
    }
}
