/*
 * Builds the list of sites for the management screen and keeps a saved list of key sites.
 * FetchItems filters the sites through SiteFilter, orders them by name and projects each into a
 * SiteSummary using an expression that Entity Framework Core can translate. Key site ids are kept
 * in application settings as strings. They are read once in the constructor and written back after
 * every add, remove or clear. Merge, hide and unhide change the database through the shared dbCtx.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using CommunityToolkit.Mvvm.Input;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;
using Zaldefen.Mvvm.ViewModel;
using Zaldefen.Common.Util;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Filters;
using Zaldefen.Products.Tordenia.PmRemote.Views;
using ObveDex.Data.Entities.Sites.Services;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Common;
using Zaldefen.Mvvm;
using Tordenia.Data;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data;
using ObveDex.Data.Common;
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities;
using ObveDex.Data.Entities.Sites;
using Zaldefen.Avalonia;
using Zaldefen.Avalonia.Design;
using Zaldefen.Mvvm.Services;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Tests;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Sites;

/// <summary>
/// Manages data by creating a list of sites to display
/// </summary>
public partial class SiteManager: DataManager<SiteManager.SiteSummary>
{
    #region Ctor & Dtor

    /// <summary>
    /// Design-time constructor: it builds the manager over dummy dialog and database services and
    /// then checks that design mode is active.
    /// </summary>
    public SiteManager(): this(Singleton<DummyDialogService>.Instance,
                               Singleton<DummyTestDb>.Instance,
                               Singleton<ResourceLocator>.Instance)
    {
        this.EnsureDesignMode();
    }
    
    /// <summary>
    /// Key sites are kept apart from the filtered list, so a key site stays here even when the
    /// current filter hides it.
    /// </summary>
    public ItemSelectViewModel<SiteSummary> KeySites
    {
        get;
    } = new();

    public SiteManager(IDialogService dialogService, TordeniaDbContext dbCtx, IViewModelLocator vmLocator): base(dialogService, dbCtx, vmLocator)
    {
        this.Filters = new(enableShowHidden: true);
        
        // A missing setting gives an empty id list. Each stored entry must be a decimal id, as
        // UpdateKeySiteSettings writes it, because long.Parse reads it back.
        var keySites = Settings.Default.KeySites?.OfType<string>().Select(long.Parse) ?? Array.Empty<long>();
        var keySiteIds = new HashSet<long>(keySites);
        // Ids whose site no longer exists match no row and drop out without error. The order of
        // the loaded sites comes from the database query, not from the saved order.
        KeySites.AddRange(dbCtx.Sites.Where(x => keySiteIds.Contains(x.Id)).Select(SiteSummary.Ctor)); 
            
        
        // The add and remove commands are enabled only when the passed selection has at least one
        // item.
        AddKeySiteCommand = new RelayCommand<IList>(AddKeySite, CanAddKeySites);
        RemoveKeySiteCommand = new RelayCommand<IList>(RemoveKeySites, CanRemoveKeySites);
        // The grids hand their SelectedItems, the same list object whatever is selected, so the
        // commands are asked again when a grid's selection changes.
        KeySites.SelectionChanged += (_, _) => SafeCommandNotify(RemoveKeySiteCommand);
        ClearKeySiteCommand = new RelayCommand(ClearKeySite);
        MergeSiteCommand = new AsyncRelayCommand<IList>(MergeSitesAsync);
        ClearFilterAndApplyCommand = new AsyncRelayCommand(ClearFilterAndApply);
    }

    public ICommand AddKeySiteCommand { get; }
    public ICommand RemoveKeySiteCommand { get; }
    public ICommand ClearKeySiteCommand { get; }
    
    public ICommand MergeSiteCommand { get; }
    public ICommand ClearFilterAndApplyCommand { get; }

    private async Task ClearFilterAndApply()
    {
        Filters.ClearFilter();
        // The list is rebuilt on a thread-pool thread so the UI stays responsive while the query
        // runs.
        await Task.Run(() => RefreshItemList());
    }
    #endregion
    
    #region Properties

    /// <summary>
    /// Gets the filter applied to the listed sites.
    /// </summary>
    public Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Filters.SiteFilter Filters { get;}

    #endregion

    #region Methods

    protected override long? GetSelectedId(SiteSummary item) => item?.SiteKey;

    protected override IQueryable<SiteSummary> FetchItems()
    {
        var sites = dbCtx.Sites.Include(x => x.MasterTestRecords);
        
        // The filter runs before ordering and projection. The query is only composed here; nothing
        // executes until the caller enumerates it.
        var q = Filters.ApplyFilter(sites).OrderBy(x => x.Name).Select(SiteSummary.Ctor);

        return q;

    }

    private async Task MergeSitesAsync(IList sites)
    {
        // The progress indicator is disposed when the method returns, so it also stays up through
        // the refresh below.
        using var _ = dialogService.ShowIndeterminateProgress(Strings.SiteMerge_LoadingMsg);
        await Task.Run(() =>
        {
            var sitesOfType = sites.OfType<SiteSummary>();
            if (!sitesOfType.Any()) { return; }
            var siteKeys = sitesOfType.Select(c => c.SiteKey);
            var sitesToMerge = dbCtx.Sites.Where(c => siteKeys.Contains(c.Id));
            var merger = new SiteMergeService();
            // The SiteId (the site name) of the first summary, in selection order, is passed to
            // the merge service along with every selected site. A merge that fails is shown as an
            // error, and the list below is refreshed all the same.
            try { merger.MergeSites(sitesToMerge.AsEnumerable(), sitesOfType.First().SiteId, dbCtx, dialogService); }
            catch (Exception ex) { dialogService.ShowError(ex.GetBaseException(), Strings.DlgTitle_Error).Wait(); }
        });
        
        // This runs after the background merge finishes, so the list reflects the merged sites.
        RefreshItemList();
    }

    protected override void OnSelectionChanged(SiteSummary? newItem)
    {
        base.OnSelectionChanged(newItem);
        SafeCommandNotify(AddKeySiteCommand);
    }

    private bool CanAddKeySites(IList sites)
    {
        return sites is {Count: > 0};
    }

    private void AddKeySite(IList sites)
    {

        foreach (var item in sites.OfType<SiteSummary>())
        {
            // Record equality compares every property, not just SiteKey. A summary for site 42
            // with a changed customer counts as a different item and would be added a second time.
            if (!KeySites.Contains(item)) { KeySites.Add(item); }
        }

        UpdateKeySiteSettings();
    }

    private void RemoveKeySites(IList sites)
    {
        KeySites.RemoveAll(sites.OfType<SiteSummary>().ToArray());
        UpdateKeySiteSettings();   
    }

    private bool CanRemoveKeySites(IList sites)
    {
        return sites is {Count: > 0};
    }

    private void ClearKeySite()
    {
        // Returning early when the list is already empty avoids a needless settings save.
        if (KeySites.Count < 1) { return; }
        KeySites.Clear();

        UpdateKeySiteSettings();
    }

    private void UpdateKeySiteSettings()
    {
        // Each SiteKey is stored as its decimal string (42 becomes "42"), which the constructor
        // parses back with long.Parse.
        var coll = new StringCollection();
        foreach (var x in KeySites.Select(x => x.SiteKey.ToString()))
        {
            coll.Add(x);
        }

        Settings.Default.KeySites = coll;
        Settings.Default.Save();
    }

    protected override SiteEditor GetEditor() => vmLocator.ResolveViewModel<SiteEditor>();

    protected override void HideItems(IEnumerable<SiteSummary> items)
    {
        // A hash set keeps the membership test cheap and ignores duplicate selections.
        var ids = items.Select(x => x.SiteKey).ToHashSet();

        // Only sites that are still enabled are loaded and changed, so already hidden sites are
        // untouched. The single SaveChanges below writes all the changes together.
        foreach (var s in dbCtx.Sites.Where(x => ids.Contains(x.Id) && x.IsEnabled))
        {
            s.IsEnabled = false;
        }

        dbCtx.SaveChanges();
    }

    protected override void UnhideItems(IEnumerable<SiteSummary> items)
    {
        var ids = items.Select(x => x.SiteKey).ToHashSet();

        // This mirrors HideItems: only disabled sites are re-enabled, and one save commits them
        // all.
        foreach (var s in dbCtx.Sites.Where(x => ids.Contains(x.Id) && !x.IsEnabled))
        {
            s.IsEnabled = true;
        }

        dbCtx.SaveChanges();
    }
    #endregion
    #region Types

    

    /// <summary>
    /// A flat, read-only row for one site, taken mostly from its LatestVersion. The Ctor expression
    /// sets MeterManufacturer to an empty string when the meter asset has no component or the
    /// manufacturer name is null. Because this is a record, two summaries are equal only when all
    /// their fields match.
    /// </summary>
    public record SiteSummary
    {
        public long SiteKey { get; init; }
        public string RouteID { get; init; }
        public string SiteId { get; init; }
        public bool IsEnabled { get; init; }
        public long MeterForm { get; init; }
        public string ServiceType { get; init; }
        public string ServiceDescription { get; init; }
        public DateTimeOffset? NextTestDate { get; init; }
        public DateTimeOffset? LastTestDate { get; init; }
        public string AccountNumber { get; init; }
        public string Customer { get; init; }
        public string Telephone { get; init; }
        public double BilingMultiplier { get; init; }
        public string MeterManufacturer { get; init; }
        public string MeterSerial { get; init; }
        public double? Kt { get; init; }

        /// <summary>
        /// Gets an expression which constructs an instance of the SiteSummary  record
        /// </summary>
        public static Expression<Func<Site, SiteSummary>> Ctor { get; } = x => new SiteSummary
        {
            SiteKey = x.Id, 
            RouteID = x.RouteID,
            SiteId = x.Name, 
            IsEnabled = x.IsEnabled,
            MeterForm = x.LatestVersion.MeterForm.Id,
            ServiceType = x.LatestVersion.ServiceType.LabelName,
            ServiceDescription = x.LatestVersion.ServiceDescription.LabelName,
            NextTestDate = x.NextTestDate,
            LastTestDate = x.LastTestDate,
            AccountNumber = x.LatestVersion.AccountNumber,
            Customer = x.LatestVersion.Customer,
            Telephone = x.LatestVersion.Telephone,
            BilingMultiplier = x.LatestVersion.BillingMultiplier,
            MeterManufacturer = x.LatestVersion.Meter.Asset.Component == null
                ? string.Empty
                : x.LatestVersion.Meter.Asset.Component.Manufacturer.Name ?? string.Empty,
            MeterSerial = x.LatestVersion.Meter.Serial, 
            Kt = x.LatestVersion.ManualKt
        };
    }
    #endregion
}
