/*
 * Code-behind for a site editor panel: two styled properties hold the site collection and the site
 * being inspected, and four button handlers act on them. Cancel copies the inspected site's values
 * back onto the collection entry with the same SiteGuid. Save persists the collection, and Delete
 * removes the inspected site first. Move copies values from the site returned by
 * EditMoveTargetSite. Every handler ends by setting DataContext to the collection.
 */
using System.Collections.Generic;
using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Tordenia.Data.Mapping;
using Zaldefen.Products.Tordenia.PmRemote.App;

namespace Zaldefen.Products.Tordenia.PmRemote.Views.Data.Management.Sites;

public partial class SiteEditor : UserControl
{
	public static readonly StyledProperty<PortSites> SitesProperty = StyledProperty<PortSites>.Register<SiteEditor, PortSites>("Sites");

	public static readonly StyledProperty<Site> InspectedSiteProperty = StyledProperty<Site>.Register<SiteEditor, Site>("InspectedSite");

	/// <summary>
	/// Builds a Border around a StackPanel: a bold presenter bound to Header, then a presenter
	/// bound to Content.
	/// </summary>
	private static readonly FuncControlTemplate<HeaderedContentControl> HeaderedContentTemplate = new FuncControlTemplate<HeaderedContentControl>((control, scope) =>
	{
		ContentPresenter header = new ContentPresenter();
		TextBlock.SetFontWeight(header, FontWeight.Bold);
		header.Bind(ContentPresenter.ContentProperty, new TemplateBinding(HeaderedContentControl.HeaderProperty));
		ContentPresenter content = new ContentPresenter();
		content.Bind(ContentPresenter.ContentProperty, new TemplateBinding(ContentControl.ContentProperty));
		return new Border
		{
			Child = new StackPanel
			{
				Children = { header, content }
			}
		};
	});

	private IList<KeySite> keySites;

	private List<string> permittedFiles;

	public PortSites Sites
	{
		get
		{
			return GetValue(SitesProperty);
		}
		set
		{
			SetValue(SitesProperty, value);
		}
	}

	public Site InspectedSite
	{
		get
		{
			return GetValue(InspectedSiteProperty);
		}
		set
		{
			SetValue(InspectedSiteProperty, value);
		}
	}

    public SiteEditor()
    {
        AvaloniaXamlLoader.Load(this);
    }

	private void CancelClicked(object? sender, RoutedEventArgs? e)
	{
		// Matches by SiteGuid rather than reference; no match skips the copy, and two matches make
		// SingleOrDefault throw.
		Sites.SingleOrDefault((Site h) => h.SiteGuid == InspectedSite.SiteGuid)?.CopyValuesFrom(InspectedSite);
		base.DataContext = Sites;
	}

	private void SaveClicked(object? sender, RoutedEventArgs? e)
	{
		Sites.Save();
		base.DataContext = Sites;
	}

	private void DeleteClicked(object? sender, RoutedEventArgs? e)
	{
		// Removal comes before Save so the saved collection no longer holds the site.
		Sites.Remove(InspectedSite);
		Sites.Save();
		base.DataContext = Sites;
	}

	private void MoveSiteClicked(object? sender, RoutedEventArgs? e)
	{
		Site target = Sites.SingleOrDefault((Site h) => h.SiteGuid == InspectedSite.SiteGuid);
		Site siteForMove = BasicContext.Make().pmRemote.EditMoveTargetSite(InspectedSite);
		// A null result leaves the collection entry unchanged.
		if (siteForMove != null)
		{
			target?.CopyValuesFrom(siteForMove);
		}
		base.DataContext = Sites;
	}
}
