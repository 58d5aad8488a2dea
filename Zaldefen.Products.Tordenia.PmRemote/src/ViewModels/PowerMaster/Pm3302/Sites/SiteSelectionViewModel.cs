/*
 * Lists the sites a technician may pick and reports the choice: Confirmed carries the selected
 * site, and EditSite asks for it to be edited. GetSites builds one query, narrowed first by the
 * configured key sites, or by the enabled flag when none are configured, then by the services the
 * connected analyzer reports. LoadSitesAsync clears the list and the selection, runs the query and
 * adds the results. It runs again whenever a NotifyDbUpdate message arrives. Both confirm and edit
 * need a selected site.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Avalonia.Threading;
using Microsoft.EntityFrameworkCore;
using Zaldefen.Avalonia.Util;
using Zaldefen.Common;
using Zaldefen.Common.Collections;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Entities.Sites.Services;
using ObveDex.Data.Entities.Tests.Setups;
using ObveDex.Model;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services.Messaging.Database;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Sites;

public class SiteSelectionViewModel : SelectionViewModel<Site>
{
    private readonly RelayCommand requestSiteEditCommand;
    private readonly IPm3302Client pmClient;
    private readonly IDialogService dialogService;
    /// <summary>
    /// Despite its name, this is the database context the sites are queried from; it is owned
    /// through disposables.
    /// </summary>
    private readonly TordeniaDbContext siteProvider;

    /// <summary>
    /// Refilled in place rather than replaced, so the Sites view always sees the same instance.
    /// </summary>
    private readonly ObservableCollection<Site> sites;

    /// <summary>
    /// Lets only one site query run at a time, as the database context accepts one operation at once.
    /// </summary>
    private static readonly SemaphoreSlim loadLock = new(1, 1);

    private Site? selectedSite;

    public ICommand LoadSitesCommand { get; }
    public ICommand RequestSiteEditCommand => requestSiteEditCommand;

    /// <inheritdoc />
    public IEnumerable<Site> Sites => sites;

    public Site? SelectedSite
    {
        get => selectedSite;
        set => SetProperty(ref selectedSite, value);
    }

    /// <inheritdoc />
    protected override Site DoConfirm()
    {
        // The null-forgiving operator relies on CanConfirm having required a selection.
        return SelectedSite!;
    }

    /// <inheritdoc />
    protected override bool CanConfirm() => SelectedSite is not null;

    #region Constructor & Initialization

    public SiteSelectionViewModel()
        : this(
            Singleton<DummyPm3302Client>.Instance,
            Singleton<DummyDialogService>.Instance,
            Singleton<DummyTestDb>.Instance)
    {
    }

    public SiteSelectionViewModel(
        IPm3302Client pmClient,
        IDialogService dialogService,
        TordeniaDbContext siteProvider)
    {
        sites = new();
        this.pmClient = pmClient;
        this.siteProvider = disposables.Add(siteProvider);
        this.dialogService = dialogService;

        LoadSitesCommand = new RelayCommand(async () => await LoadSitesAsync());
        // Editing uses the same rule as confirming: it is available only when a site is selected.
        requestSiteEditCommand = new RelayCommand(() => EditSite?.Invoke(this, SelectedSite!), CanConfirm);
        RegisterPropertyEffectsConfirm(nameof(SelectedSite));
        RegisterCommandPropertyDependency(nameof(SelectedSite), requestSiteEditCommand);

        // Any database update reloads the list, which also clears the current selection.
        WeakReferenceMessenger.Default.Register<NotifyDbUpdate>(this, async (_, _) => await LoadSitesAsync());
    }

    #endregion

    /// <summary>
    /// Requests the user to edit the currently selected site. The site that's to be edited is 
    /// passed to the event handler as its sole argument.
    /// </summary>
    public event EventHandler<Site>? EditSite;

    #region Load

    public void LoadSites()
    {
        using (dialogService.ShowIndeterminateProgress(Strings.Dlg_LoadingSiteList))
        {
            // Populate the sites collection:
            this.sites.Clear();
            SelectedSite = null;
            // Unlike LoadSitesAsync, this variant sorts the sites by Name.
            sites.AddAll(GetSites().OrderBy(x => x.Name));
        }
    }

    public async Task LoadSitesAsync()
    {
        using var dialog = dialogService.ShowIndeterminateProgress(Strings.Dlg_LoadingSiteList);

        // Populate the sites collection:
        Dispatcher.UIThread.SafeInvoke(sites.Clear);
        SelectedSite = null;

        // The query runs here, applying the key-site and service filters built by GetSites.
        List<Site> newSites;
        await loadLock.WaitAsync();
        try
        {
            newSites = await GetSites().ToListAsync();
        }
        finally
        {
            loadLock.Release();
        }

        // Cleared again here, so a load that waited for another one's query does not add its sites
        // to that load's.
        this.SafeInvoke(() => { sites.Clear(); sites.AddAll(newSites); });
    }

    private IQueryable<Site> GetSites()
    {
        IQueryable<Site> sites = siteProvider.Sites;

        #region User limiter

        // Each setting entry is parsed as a site id when the set is built: "12" and "40" give {12,
        // 40}, a non-numeric entry throws FormatException, and a missing setting gives an empty
        // set.
        var keySiteIds = Settings.Default.KeySites?.OfType<string>().Select(long.Parse) ?? Array.Empty<long>();
        HashSet<long> keySiteIdSet = new(keySiteIds);

        // We return enabled sites only if no key sites were defined:
        if (keySiteIdSet.Count > 0)
        {
            // Key sites are matched by Id alone, so a disabled key site still appears.
            sites = sites.Where(x => keySiteIdSet.Contains(x.Id));
        }
        else
        {
            sites = sites.Where(x => x.IsEnabled);
        }

        #region Services limiter

        // Limit the sites to the ones that has any matching services with the connected analyzer
        if (pmClient.SupportedServices.Count > 0)
        {
            // With supported services {3, 7}, a site whose latest service description has LegacyId
            // 5 is dropped; an analyzer that reports no services leaves the list unfiltered.
            sites = sites.Where(x => pmClient.SupportedServices.Contains(x.LatestVersion.ServiceDescription.LegacyId));
        }

        #endregion

        #endregion

        return sites;
    }

    #endregion
}
