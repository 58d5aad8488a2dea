/*
 * The other half of ItemSelectViewModel<T> (Zaldefen.Mvvm.cs): setting the selection by item or by
 * index keeps the two in step, raises PropertyChanged for both and SelectionChanged when the item
 * changes, and refreshes the reorder commands; list changes re-sync the index to the selected item.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Zaldefen.Mvvm.ViewModel
{
    public partial class ItemSelectViewModel<T>
    {
        /// <summary>
        /// An item not in the list is still taken as the selection, with index -1.
        /// </summary>
        private void SetSelectedItem(T value)
        {
            SetSelection(value, value == null ? -1 : IndexOf(value));
        }

        /// <summary>
        /// An index outside the list clears the selection (default(T), index -1).
        /// </summary>
        private void SetSelectedIndex(int index)
        {
            if (index < 0 || index >= Count)
                SetSelection(default, -1);
            else
                SetSelection(this[index], index);
        }

        private void SetSelection(T item, int index)
        {
            bool itemChanged = !EqualityComparer<T>.Default.Equals(selectedItem, item);
            bool indexChanged = selectedIndex != index;
            selectedItem = item;
            selectedIndex = index;

            if (itemChanged) OnPropertyChanged(new PropertyChangedEventArgs(nameof(Selection)));
            if (indexChanged) OnPropertyChanged(new PropertyChangedEventArgs(nameof(SelectedIndex)));
            RefreshReorderCommands();
            if (itemChanged) SelectionChanged?.Invoke(this, item);
        }

        private void ItemSelectViewModel_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The selection stays where it is while its item is still at the selected index. A
            // replace is left alone too: Swap replaces items and sets the index itself.
            if (e.Action == NotifyCollectionChangedAction.Replace ||
                (selectedIndex >= 0 && selectedIndex < Count && EqualityComparer<T>.Default.Equals(this[selectedIndex], selectedItem)))
            {
                RefreshReorderCommands();
                return;
            }

            int index = selectedItem == null ? -1 : IndexOf(selectedItem);
            if (index >= 0)
            {
                // The item moved: the index follows it.
                SetSelection(selectedItem, index);
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Reset)
            {
                // The selected item was removed or the list cleared: nothing is selected.
                SetSelectedIndex(-1);
            }
            else
            {
                // Added or moved while the selected item is not in the list: left as it is.
                RefreshReorderCommands();
            }
        }

        private void RefreshReorderCommands()
        {
            DependencyUtils.ExecuteThreadsafe(() =>
            {
                incrementCommand?.NotifyCanExecuteChanged();
                decrementCommand?.NotifyCanExecuteChanged();
            });
        }
    }
}
