/*
 * Serves as the base for list screens over database entities, holding the dialog service, database
 * context and view model locator. The item list is reloaded on the thread pool by the refresh
 * command, by any NotifyDbUpdate message, and after an editor confirms. Changing ShowHidden
 * reloads it synchronously. Editor_Confirmed and Editor_Canceled handle editor events and act only
 * when the sender holds focus. A confirm with a non-negative id from an EntityEditViewModel raises
 * EntityModified before the list is reloaded and focus returns to the list.
 */
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Resources;
using System.Threading.Tasks;
using System.Windows.Input;
using Zaldefen.Mvvm.Services;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.Entities;
using ObveDex.Data.EfCore;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services.Messaging.Database;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management;

/// <summary>
/// Abstract base class which represents a managment screen for
/// the itemized database.
/// </summary>
public abstract class DataManager : NavigableViewModel
{
    protected readonly IDialogService dialogService;
    protected readonly TordeniaDbContext dbCtx;
    protected readonly IViewModelLocator vmLocator;

    /// <summary>
    /// Backing field for ShowHidden.
    /// </summary>
    private bool showHidden;

    /// <summary>
    /// Serializes background reloads so that only one uses the context at a time.
    /// </summary>
    private readonly object refreshLock = new();

    /// <summary>
    /// Command for navigating back to the previous (parent) screen.
    /// </summary>
    public ICommand NavigateBackCommand { get; }
    /// <summary>
    /// Command for creating/inserting a new item in the database.
    /// </summary>
    public ICommand CreateItemCommand { get; }
    /// <summary>
    /// Command for refreshing the entity list.
    /// </summary>
    public ICommand RefreshItemListCommand { get; }

    /// <summary>
    /// Whether we should show/hide (?) any entities we may choose to
    /// (or not to) here. This should only be used for showable entities.
    /// </summary>
    public bool ShowHidden
    {
        get => showHidden;
        set
        {
            // SetProperty returns false when the value does not change, so setting the same value
            // does not reload. The reload here runs synchronously on the calling thread, not
            // through Task.Run.
            if (SetProperty(ref showHidden, value))
            {
                RefreshItemList();
            }
        }
    }

    /// <summary>
    /// default ctx
    /// </summary>
    /// <param name="dialogService">the <see cref="IDialogService"/> to use when asking for user input.</param>
    /// <param name="dbCtx">the <see cref="TordeniaDbContext"/> used when inserting or deleting entity(s)</param>
    /// <param name="vmLocator">the <see cref="IViewModelLocator"/> which gives us access to all view models.</param>
    public DataManager(IDialogService dialogService, TordeniaDbContext dbCtx, IViewModelLocator vmLocator)
    {
        this.dialogService = dialogService;
        // The context is registered with disposables, so it is released along with this manager.
        this.dbCtx = disposables.Add(dbCtx);
        this.vmLocator = vmLocator;

        NavigateBackCommand = new RelayCommand(RaiseReleaseFocus); //< if we are going to the previous screen
        CreateItemCommand = new RelayCommand(CreateItem);
        RefreshItemListCommand = new AsyncRelayCommand(RefreshItemListAsync);

        // The messenger's handler returns void, so this lambda runs as async void and the sender
        // does not wait for the reload. The messenger holds the recipient weakly.
        WeakReferenceMessenger.Default.Register<object, NotifyDbUpdate>(this, async (_, _) =>
        {
            await RefreshItemListAsync();
        }); //< If we have gotten the NotifyDbUpdate event...

        // The manager starts with focus on itself, the same state an editor's confirm or cancel
        // returns to.
        ClearFocus();
    }

    // Note: This is because, this method is very slow (aka refreshing all entities in the DB)
    /// <summary>
    /// Asynchronous implementation of the blocking method <see cref="RefreshItemList"/>.
    ///  By default, this method simply defers the blocking operation to the
    ///  <see cref="Task.Run(System.Action)"/> thread-pool.
    /// </summary>
    /// <returns> the <see cref="Task"/>, which may not actually be complete when this method returns.</returns>
    public Task RefreshItemListAsync()
    {
        // run on thread-pool
        return Task.Run(() =>
        {
            lock (refreshLock)
            {
                RefreshItemList();
            }
        });
    }

    /// <summary>
    /// Abstract method which requires each concrete manager to re-fetch
    /// all of its items.
    /// </summary>
    public abstract void RefreshItemList();

    /// <summary>
    /// Virtual hook which derived types may override.
    /// </summary>
    protected virtual void OnItemListRefresh() { }

    /// <summary>
    /// Abstract method <b> <c>CreateItem</c></b> which allows derived types
    /// to <b>delegate their creation task else-where</b>.
    /// </summary>
    protected abstract void CreateItem();

    /// <summary>
    /// Event emitted when an entity was created or modified.
    /// </summary>
    public event EventHandler<EntityChangedEventArgs> EntityModified;

    /// <summary>
    /// Virtual handler which responds to the release of the editor (i.e our edit view model).
    /// When the <paramref name="sender"/> <b>has focus</b>, this default implementation raises
    /// <see cref="EntityModified"/> for a valid <paramref name="id"/>, refreshes the item list
    /// and takes the focus back.
    /// </summary>
    protected virtual async void Editor_Confirmed(object sender, long id)
    {
        // A sender without focus is ignored completely: no event is raised and no reload happens.
        if (!CheckFocus(sender))
        {
            return;
        }

        // A negative id such as -1 skips the event, but the list is still reloaded and focus still
        // comes back.
        if (id >= 0) //< If we have actually modified/created an entity...
        {
            switch (sender)
            {
                // Only EntityEditViewModel senders raise the event, because the mode comes from
                // their IsCreationMode.
                case EntityEditViewModel evm:
                    {
                        EntityModified?.Invoke(this,
                            new EntityChangedEventArgs(evm.IsCreationMode ? EntityChangedEventArgs.Mode.Created : EntityChangedEventArgs.Mode.Edited, id));
                        break;
                    }
            }
        }

        // The reload is started before focus is cleared and awaited afterwards. Since the method
        // is async void, a failure in the reload is raised on the calling context rather than
        // returned.
        var loadTask = RefreshItemListAsync();

        // back to us
        ClearFocus();
        await loadTask;
    }

    protected void Editor_Canceled(object sender, EventArgs e)
    {
        // A cancel takes focus back without reloading the list or raising EntityModified.
        if (!CheckFocus(sender))
        {
            return;
        }

        // back to us...
        ClearFocus();
    }
}
