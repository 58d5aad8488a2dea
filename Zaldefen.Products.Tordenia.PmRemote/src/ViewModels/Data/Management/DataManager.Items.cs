/*
 * Generic base for a list screen over records of type T. Subclasses supply the query, the hide and
 * unhide actions, the record id and the editor, and this class wires them to commands that take
 * the view's multi-selection list as their parameter. Refreshing reloads Items from FetchItems and
 * selects the first record, and every selection change re-queries the command guards. Hide and
 * unhide run off the UI thread and then reload the list. Create, edit and clone each get an editor
 * from GetEditor, subscribe its Confirmed and Canceled events and hand it to SetFocus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

using CommunityToolkit.Mvvm.Input;
using Zaldefen.Mvvm.Services;
using Zaldefen.Mvvm.Services.Dialog;
using ObveDex.Data.EfCore;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management;

public abstract class DataManager<T> : DataManager
     where T : class
{
    protected abstract void HideItems(IEnumerable<T> items);
    protected abstract void UnhideItems(IEnumerable<T> items);

    protected abstract IQueryable<T> FetchItems();
    protected abstract long? GetSelectedId(T item);
    protected abstract EntityEditViewModel GetEditor();

    public IEnumerable<T> Items
    {
        get => this.items;
        private set => SetProperty(ref this.items, value);
    }
    /// <summary>
    /// Starts as an empty array so bindings see an empty list, not null, before the first refresh.
    /// </summary>
    private IEnumerable<T> items = Array.Empty<T>();

    public ICommand EditItemCommand { get; }
    public ICommand CloneItemCommand { get; }
    public ICommand HideItemsCommand { get; }
    public ICommand UnhideItemsCommand { get; }
    public T? SelectedItem
    {
        get => this.selectedItem;
        set
        {
            // SetProperty returns false when the value is unchanged, so the command guards are
            // only re-queried on a real change.
            if (SetProperty(ref this.selectedItem, value))
            {
                OnSelectionChanged(this.selectedItem);
            }
        }
    }
    private T? selectedItem;

    public DataManager(IDialogService dialogService, TordeniaDbContext dbCtx, IViewModelLocator vmLocator)
        : base(dialogService, dbCtx, vmLocator)
    {
        // Each command receives the view's selected items as an untyped IList; the private
        // overloads below keep only the T entries.
        EditItemCommand = new RelayCommand<System.Collections.IList>(EditItem, CanEditItem);
        CloneItemCommand = new RelayCommand<System.Collections.IList>(CloneItem, CanCloneItem);
        HideItemsCommand = new AsyncRelayCommand<System.Collections.IList>(HideItems, CanHideItems);
        UnhideItemsCommand = new AsyncRelayCommand<System.Collections.IList>(UnhideItems, CanUnhideItems);
    }

    /// <summary>
    /// The command guards depend on the selection, so they are re-evaluated here; without this,
    /// buttons would keep the state of the previous selection.
    /// </summary>
    protected virtual void OnSelectionChanged(T? newItem)
    {
        RaiseCanEditItemChanged();
        SafeCommandNotify(HideItemsCommand);
        SafeCommandNotify(UnhideItemsCommand);
    }

    /// <summary>
    /// Re-queries the guards of the edit and clone commands, which depend on the selection.
    /// </summary>
    protected void RaiseCanEditItemChanged()
    {
        SafeCommandNotify(EditItemCommand);
        SafeCommandNotify(CloneItemCommand);
    }

    private bool CanHideItems(System.Collections.IList? items)
    {
        // A null or empty selection disables the command; otherwise the virtual overload decides,
        // and by default it allows it.
        if ((items?.Count ?? 0) < 1) { return false; }
        return CanHideItems(items.OfType<T>());
    }
    protected virtual bool CanHideItems(IEnumerable<T> items) { return true; }
    private async Task HideItems(System.Collections.IList? items)
    {
        if (items is null) { return; }
        // Runs the subclass's hide on a thread-pool thread so the UI stays responsive; the list is
        // reloaded only if at least one item was passed.
        IEnumerable<T> toHide = items.OfType<T>().ToList();
        await Task.Run(() => { HideItems(toHide); });
        if (items.Count > 0)
        {
            await RefreshItemListAsync();
        }
    }

    private bool CanUnhideItems(System.Collections.IList? items)
    {
        if ((items?.Count ?? 0) < 1) { return false; }
        return CanUnhideItems(items.OfType<T>());
    }
    protected virtual bool CanUnhideItems(IEnumerable<T> items) { return true; }
    private async Task UnhideItems(System.Collections.IList? items)
    {
        if (items is null) { return; }
        IEnumerable<T> toUnhide = items.OfType<T>().ToList();
        await Task.Run(() => { UnhideItems(toUnhide); });
        if (items.Count > 0)
        {
            await RefreshItemListAsync();
        }
    }

    #region Stubs
    /// <summary>
    /// Retrieves data, updates this object's <see cref="Items"/> property, then calls <see cref="DataManager.OnItemListRefresh"/>.
    /// </summary>
    public sealed override void RefreshItemList()
    {
        // The progress indicator is disposed when the block ends, even if FetchItems throws.
        using (dialogService.ShowIndeterminateProgress(Strings.Str_LoadingDataElipsis))
        {
            System.Threading.Thread.Sleep(10);
            // ToList runs the query once, so Items holds a fixed snapshot rather than a query that
            // runs again on every enumeration.
            Items = FetchItems().ToList();
            // Selects the first record, or null when the list is empty, which also raises
            // OnSelectionChanged if the value differs.
            SelectedItem = Items.FirstOrDefault();
            OnItemListRefresh();
        }
    }

    private bool CanEditItem(System.Collections.IList? selectedItems)
    {
        try
        {
            // Single throws when the selection holds zero or several T items, and the catch below
            // turns that into false, so editing needs exactly one record; a null list gives a null
            // item, which is also rejected.
            var item = selectedItems is null ? default : selectedItems.OfType<T>().Single();
            return CanEditItem(item);
        }
        catch { return false; }
    }
    protected virtual bool CanEditItem(T? item)
    {
        if (item is null) { return false; }
        // Records that report IsFactory cannot be edited.
        if (item is ObveDex.Data.Entities.IFactoryLockable fl)
        {
            return !fl.IsFactory;
        }
        return true;
    }

    private bool CanCloneItem(System.Collections.IList? selectedItems)
    {
        try
        {
            var item = selectedItems is null ? default : selectedItems.OfType<T>().Single();
            return CanCloneItem(item);
        }
        catch { return false; }
    }

    /// <summary>
    /// Uses the same exactly-one rule as editing but has no factory check, so factory records can
    /// still be cloned.
    /// </summary>
    protected virtual bool CanCloneItem(T? item) { return item is not null; }

    protected override void CreateItem()
    {
        var editor = GetEditor();
        // Creation mode with no record set, so the editor starts from its own defaults.
        editor.IsCreationMode = true;
        editor.Confirmed += Editor_Confirmed;
        editor.Canceled += Editor_Canceled;
        SetFocus(editor);
    }

    private void EditItem(System.Collections.IList? selectedItems)
    {
        try
        {
            var item = selectedItems is null ? default : selectedItems.OfType<T>().Single();
            // If the selection is not exactly one record, Single throws and the command silently
            // does nothing.
            EditItem(item!);
        }
        catch { return; }
    }
    protected virtual void EditItem(T item)
    {
        var editor = GetEditor();
        editor.IsCreationMode = false;
        // Passes the selected record's id so the editor loads it as the record being changed.
        editor.SetEntity(GetSelectedId(item));
        editor.Confirmed += Editor_Confirmed;
        editor.Canceled += Editor_Canceled;
        SetFocus(editor);
    }

    private void CloneItem(System.Collections.IList? selectedItems)
    {
        try
        {
            var item = selectedItems is null ? default : selectedItems.OfType<T>().Single();
            CloneItem(item!);
        }
        catch { return; }
    }
    protected virtual void CloneItem(T item)
    {
        var editor = GetEditor();
        editor.IsCreationMode = true;
        // Unlike EditItem, this calls SetData instead of SetEntity, with creation mode on.
        editor.SetData(GetSelectedId(item));
        editor.Confirmed += Editor_Confirmed;
        editor.Canceled += Editor_Canceled;
        SetFocus(editor);
    }
    #endregion
}
