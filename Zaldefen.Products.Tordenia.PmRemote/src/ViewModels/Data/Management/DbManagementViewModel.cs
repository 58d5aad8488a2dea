/*
 * Acts as the hub of the database management screen. Each Manage command resolves one manager view
 * model from the locator, starts refreshing its item list, relays its EntityModified into this
 * class's per-type event, subscribes to its ReleaseFocus, and gives it focus. Each handler starts
 * loading before the focus switch and awaits it afterwards, so the manager appears while its list
 * is still loading. When a manager releases focus, Manager_ReleaseFocus takes focus back only if
 * that manager still holds it. Outside subscribers listen to the six Modified events rather than
 * to the individual managers.
 */
using CommunityToolkit.Mvvm.Input;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Zaldefen.Avalonia.Design;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services;
using Zaldefen.Mvvm.ViewModel;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Sites;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Sites.Components;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Setups;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management;

/// <summary>
/// Main view model for the database management screen.
/// </summary>
public class DbManagementViewModel : NavigableViewModel
{
    /// <summary>
    /// Used to resolve a manager view model each time a Manage command runs.
    /// </summary>
    private readonly IViewModelLocator vmLocator;

    /// <summary>
    /// Command for navigating back to the previous screen.
    /// </summary>
    public ICommand NavigateBackCommand { get; }
    /// <summary>
    /// Command for visiting the site manger.
    /// </summary>
    public ICommand ManageSitesCommand { get; }
    /// <summary>
    /// Command for visiting the site component's meter manager.
    /// </summary>
    public ICommand ManageMetersCommand { get; }
    /// <summary>
    /// Command for visiting the site component's potential transformer manager.
    /// </summary>
    public ICommand ManagePotentialTransformersCommand { get; }
    /// <summary>
    /// Command for visiting the site component's current transformer manager.
    /// </summary>
    public ICommand ManageCurrentTransformersCommand { get; }
    /// <summary>
    /// Command for visiting the integrated-site-test setup manager.
    /// </summary>
    public ICommand ManageTestSetupsCommand { get; }
    /// <summary>
    /// Command for visiting the phantom-load-setup manager.
    /// </summary>
    public ICommand ManagePhantomLoadSetupsCommand { get; }

    /// <summary>
    /// Event emitted when a `Site` is modified.
    /// </summary>
    public event EventHandler<EntityChangedEventArgs> SiteModified;
    /// <summary>
    /// Event emitted when a `Meter` is modified.
    /// </summary>
    public event EventHandler<EntityChangedEventArgs> MeterModified;
    /// <summary>
    /// Event emitted when a `CurrentTransformer` is modified.
    /// </summary>
    public event EventHandler<EntityChangedEventArgs> CtModified;
    /// <summary>
    /// Event emitted when a `PotentialTransformer` is modified.
    /// </summary>
    public event EventHandler<EntityChangedEventArgs> PtModified;

    /// <summary>
    /// Event emitted when an `IntegratedSiteTestSetup` is modified.
    /// </summary>
    public event EventHandler<EntityChangedEventArgs> IstModified;
    /// <summary>
    /// Event emitted when a `PhantomLoadSetup` is modified.
    /// </summary>
    public event EventHandler<EntityChangedEventArgs> PlSetupModified;

    /// <summary>
    /// Main constructor for the db management simply calls
    /// <see cref="DbManagementViewModel(IViewModelLocator)"/> using
    /// the singleton <see cref="ResourceLocator"/> instance.
    /// </summary>
    public DbManagementViewModel() : this(Singleton<ResourceLocator>.Instance)
    {
        // The parameterless path exists for construction without arguments. It chains to the main
        // constructor with the singleton locator and then calls EnsureDesignMode.
        this.EnsureDesignMode();
    }

    /// <summary>
    /// Main ctor which takes a <see cref="IViewModelLocator"/> instance. Hookup
    /// some handlers here for when our command objects are executed.
    /// </summary>
    public DbManagementViewModel(IViewModelLocator vmLocator)
    {
        this.vmLocator = vmLocator;

        // Going back raises this view model's own ReleaseFocus so that its parent can take focus
        // back.
        NavigateBackCommand = new RelayCommand(RaiseReleaseFocus);
        ManageSitesCommand = new AsyncRelayCommand(ManageSites);
        ManageMetersCommand = new AsyncRelayCommand(ManageMeters);
        ManagePotentialTransformersCommand = new AsyncRelayCommand(ManagePotentialTransformers);
        ManageCurrentTransformersCommand = new AsyncRelayCommand(ManageCurrentTransformers);
        ManageTestSetupsCommand = new AsyncRelayCommand(ManageTestSetups);
        ManagePhantomLoadSetupsCommand = new AsyncRelayCommand(ManagePhantomLoadSetups);
    }

    private async Task ManageSites()
    {
        var siteManager = vmLocator.ResolveViewModel<SiteManager>();
        // The refresh task is started first but awaited only after SetFocus, so the screen
        // switches without waiting for the list to load.
        var loadTask = siteManager.RefreshItemListAsync();
        // Relayed with this view model as the sender, so subscribers see the DbManagementViewModel
        // and not the manager.
        siteManager.EntityModified += (_, e) => { SiteModified?.Invoke(this, e); };
        siteManager.ReleaseFocus += Manager_ReleaseFocus;
        SetFocus(siteManager);
        // Awaiting last means a failure in loading surfaces from the command after the focus has
        // already moved.
        await loadTask;
    }

    private async Task ManageMeters()
    {
        // Same resolve, refresh, relay, subscribe, focus and await sequence as ManageSites,
        // relayed through MeterModified.
        var manager = vmLocator.ResolveViewModel<MeterManager>();
        var loadTask = manager.RefreshItemListAsync();
        manager.EntityModified += (_, e) => { MeterModified?.Invoke(this, e); };
        manager.ReleaseFocus += Manager_ReleaseFocus;
        SetFocus(manager);
        await loadTask;
    }
    private async Task ManagePotentialTransformers()
    {
        // Same sequence, relayed through PtModified.
        var manager = vmLocator.ResolveViewModel<PotentialTransformerManager>();
        var loadTask = manager.RefreshItemListAsync();
        manager.EntityModified += (_, e) => { PtModified?.Invoke(this, e); };
        manager.ReleaseFocus += Manager_ReleaseFocus;
        SetFocus(manager);
        await loadTask;
    }
    private async Task ManageCurrentTransformers()
    {
        // Same sequence, relayed through CtModified.
        var manager = vmLocator.ResolveViewModel<CurrentTransformerManager>();
        var loadTask = manager.RefreshItemListAsync();
        manager.EntityModified += (_, e) => { CtModified?.Invoke(this, e); };
        manager.ReleaseFocus += Manager_ReleaseFocus;
        SetFocus(manager);
        await loadTask;
    }

    private async Task ManageTestSetups()
    {
        // Same sequence for integrated-site-test setups, relayed through IstModified.
        var manager = vmLocator.ResolveViewModel<IntegratedSiteTestManager>();
        var loadTask = manager.RefreshItemListAsync();
        manager.EntityModified += (_, e) => { IstModified?.Invoke(this, e); };
        manager.ReleaseFocus += Manager_ReleaseFocus;
        SetFocus(manager);
        await loadTask;
    }

    private async Task ManagePhantomLoadSetups()
    {
        // Same sequence for phantom-load setups, relayed through PlSetupModified.
        var manager = vmLocator.ResolveViewModel<PhantomLoadSetupManager>();
        var loadTask = manager.RefreshItemListAsync();
        manager.EntityModified += (_, e) => { PlSetupModified?.Invoke(this, e); };
        manager.ReleaseFocus += Manager_ReleaseFocus;
        SetFocus(manager);
        await loadTask;
    }

    private void Manager_ReleaseFocus(object sender, EventArgs e)
    {
        // A release from a sender that does not currently hold focus is ignored, so focus is not
        // taken from whatever view is showing.
        if (!CheckFocus(sender))
        {
            return;
        }

        // Back to us..
        ClearFocus();
    }
}
