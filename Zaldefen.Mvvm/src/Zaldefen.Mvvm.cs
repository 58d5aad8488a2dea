/*
 * Provides view-model building blocks for a UI on top of the CommunityToolkit MVVM types. Two
 * families are collection-based: check-box lists that wrap each value in a selector item, and
 * single-selection lists that can move the selected item up or down. A second family drives focus
 * and navigation: a node holds one child object as its focus, runs cleanup on or disposes the
 * child it replaces, and forwards children's events only while they are focused. Dialog-style and
 * settings view models expose confirm, cancel, reset and save commands whose enabled state follows
 * validation and registered properties. Command refreshes from SelectionViewModel go through the
 * shared ExecuteThreadsafe hook.
 */
using global::CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Zaldefen.Common.Util;

namespace Zaldefen.Mvvm
{
    using Common.Util;
    using System;
    using System.ComponentModel;

    public class DependencyUtils
    {
        /// <summary>
        /// Process-wide hook that runs an action; by default it runs inline on the calling thread.
        /// Assigning another delegate changes how every SelectionViewModel command refresh is run,
        /// for example to route it onto a specific thread.
        /// </summary>
        public static Action<Action> ExecuteThreadsafe { get; set; } = x => x.Invoke();

    }
}
namespace Zaldefen.Mvvm.ViewModel
{
    using global::CommunityToolkit.Mvvm.ComponentModel;
    using global::CommunityToolkit.Mvvm.Input;
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Input;

    /// <summary>
    /// Each entry is a C wrapper holding a T value and a check flag; the list subscribes to every
    /// wrapper's IsCheckedChanged, so both bulk methods here and single toggles from the view end
    /// in OnSelectionChanged.
    /// </summary>
    public class CheckEnableSelectionViewModel<T, C> : ObservableCollection<C> where C : CheckSelector<T>, new()
    {
        private bool isCheckedDefault = true;
        private bool multipleChecked = true;
        private readonly RelayCommand checkAllCommand;
        private readonly RelayCommand uncheckAllCommand;

        public ICommand CheckAllCommand => checkAllCommand;
        public ICommand UncheckAllCommand => uncheckAllCommand;


        /// <summary>
        /// Lazy: the filter runs again on every enumeration, so callers see the check state at that
        /// moment rather than a snapshot.
        /// </summary>
        public IEnumerable<T> SelectedItems
        {
            get
            {
                foreach (var item in this.Where(x => x.IsChecked))
                {
                    yield return item.Data;
                }
            }
        }

        /// <summary>
        /// Only Add(T) reads this; wrappers added directly as C keep whatever IsChecked they
        /// already carry, which for a new CheckSelector is true.
        /// </summary>
        public bool IsCheckedDefault
        {
            get => isCheckedDefault;
            set
            {
                if (isCheckedDefault == value) return;

                isCheckedDefault = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsCheckedDefault)));
            }
        }
        public bool MultipleChecked
        {
            get => multipleChecked;
            set
            {
                if (multipleChecked == value) return;

                multipleChecked = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(MultipleChecked)));
            }
        }

        public CheckEnableSelectionViewModel()
        {
            checkAllCommand = new RelayCommand(CheckAll);
            uncheckAllCommand = new RelayCommand(UnCheckAll);

            CollectionChanged += CheckEnableSelectionViewModel_CollectionChanged;
        }
        public void Add(T value)
        {
            var item = new C
            {
                Data = value,
                IsChecked = IsCheckedDefault
            };

            // base: the wrapper converts back to T, so a plain Add(item) would call this overload again.
            base.Add(item);
        }
        /// <summary>
        /// Each changed item also fires Item_IsCheckedChanged, so SelectionChanged is raised once
        /// per changed item plus once here. With MultipleChecked off, checking [A,B,C] in turn
        /// unchecks the others each time, leaving only C checked.
        /// </summary>
        public void CheckAll()
        {
            try
            {
                foreach (var item in this)
                {
                    item.IsChecked = true;
                }
            }
            finally
            {
                OnSelectionChanged();
            }
        }
        public void UnCheckAll()
        {
            try
            {
                foreach (var item in this)
                {
                    item.IsChecked = false;
                }
            }
            finally
            {
                OnSelectionChanged();
            }
        }
        /// <summary>
        /// The predicate decides every item's state; the finally block still raises the change if
        /// the predicate throws partway, so listeners see the partial update.
        /// </summary>
        public void SetChecked(Predicate<T> isChecked)
        {
            try
            {
                foreach (var item in this)
                {
                    item.IsChecked = isChecked(item.Data);
                }
            }
            finally
            {
                OnSelectionChanged();
            }
        }

        private void CheckEnableSelectionViewModel_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Items are watched while they are in the list, so a check box ticked in the view
            // changes the selection too.
            if (e.OldItems != null)
                foreach (C item in e.OldItems) item.IsCheckedChanged -= Item_IsCheckedChanged;
            if (e.NewItems != null)
                foreach (C item in e.NewItems) item.IsCheckedChanged += Item_IsCheckedChanged;
            OnSelectionChanged();
        }

        /// <summary>
        /// Unchecking the other items re-enters this handler once per item with e false, so a
        /// single click can raise SelectionChanged several times before the outer call raises it
        /// once more.
        /// </summary>
        private void Item_IsCheckedChanged(object sender, bool e)
        {
            // With MultipleChecked off, checking one item unchecks the others.
            if (e && !MultipleChecked)
            {
                foreach (var item in this)
                {
                    if (!ReferenceEquals(item, sender)) item.IsChecked = false;
                }
            }
            OnSelectionChanged();
        }
        /// <summary>
        /// Raising PropertyChanged for SelectedItems makes bindings enumerate the lazy sequence
        /// again.
        /// </summary>
        protected void OnSelectionChanged()
        {
            SelectionChanged?.Invoke(this, EventArgs.Empty);
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(SelectedItems)));
        }

        public event EventHandler SelectionChanged;
    }
    /// <summary>
    /// Shorthand that uses the plain CheckSelector&lt;T&gt; as the wrapper type.
    /// </summary>
    public class CheckEnableSelectionViewModel<T> : CheckEnableSelectionViewModel<T, CheckSelector<T>>
    {
        public CheckEnableSelectionViewModel()
        { }
    }

    public class CheckEnableSelectionViewModel : CheckEnableSelectionViewModel<object, CheckSelector>
    {
        public CheckEnableSelectionViewModel()
        { }
    }
    /// <summary>
    /// Wrapper item: holds a value and a check flag that starts as true.
    /// </summary>
    public class CheckSelector<T> : ObservableObject
    {
        private bool isChecked = true;
        public event EventHandler<bool> IsCheckedChanged;
        public  T Data { get; init; }
        public bool IsChecked
        {
            get => isChecked;
            set
            {
                // SetProperty returns true only when the value actually changes, after it has
                // raised PropertyChanged, so IsCheckedChanged fires once per real change and never
                // for a repeated assignment.
                if (SetProperty(ref isChecked, value))
                {
                    IsCheckedChanged?.Invoke(this, value);
                }
            }
        }

        /// <summary>
        /// Produces the base CheckSelector&lt;T&gt;, not a derived selector type, and leaves
        /// IsChecked at its default of true.
        /// </summary>
        public static explicit operator CheckSelector<T>(T value)
        {
            return new CheckSelector<T>
            {
                Data = value
            };
        }
        public static implicit operator T(CheckSelector<T> wrapper)
        {
            return wrapper.Data;
        }
    }
    public class CheckSelector : CheckSelector<object>
    { }
    public class EnumSelectViewModel<E> : ItemSelectViewModel<E> where E : struct, Enum
    {
        /// <summary>
        /// Enum.GetValues&lt;E&gt;() yields every declared member in order, so the list starts with
        /// all values and the first one selected.
        /// </summary>
        public EnumSelectViewModel() : base(Enum.GetValues<E>())
        {

        }
        public EnumSelectViewModel(params E[] values)
        {
            Init(values);
        }
        public EnumSelectViewModel(IEnumerable<E> values)
        {
            Init(values);
        }
    }
    public class FocusableViewModel : ViewModelBase, IFocusable
    {
        protected void NotifyRequestFocus()
        {
            RequestFocus?.Invoke(this, EventArgs.Empty);
        }

        protected void NotifyReleaseFocus()
        {
            ReleaseFocus?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler RequestFocus;
        public event EventHandler ReleaseFocus;
    }
    public partial class ItemSelectViewModel<T> : ObservableCollection<T>
    {
        private T selectedItem;
        private int selectedIndex = -1;
        private readonly RelayCommand incrementCommand;
        private readonly RelayCommand decrementCommand;
        private bool canReorder = true;

        public event EventHandler<T> SelectionChanged;

        public ICommand IncrementCommand => incrementCommand;
        public ICommand DecrementCommand => decrementCommand;

        public T Selection { get => selectedItem; set => SetSelectedItem(value); }
        public int SelectedIndex { get => selectedIndex; set => SetSelectedIndex(value); }
        public bool CanReorder => canReorder;

        public ItemSelectViewModel()
        {
            CollectionChanged += ItemSelectViewModel_CollectionChanged;

            // Increment moves the selected item one place toward the front, so it needs an item
            // before it; Decrement moves it toward the end and needs one after it. Example with 3
            // items: index 0 allows only decrement, index 2 allows only increment.
            incrementCommand = new RelayCommand(IncrementSelection, () => SelectedIndex > 0 && CanReorder);
            decrementCommand = new RelayCommand(DecrementSelection, () => SelectedIndex >= 0 && SelectedIndex < (Count - 1) && CanReorder);
        }
        public ItemSelectViewModel(params T[] values) : this()
        {
            Init(values);
        }
        public ItemSelectViewModel(IEnumerable<T> values) : this()
        {
            Init(values);
        }
        /// <summary>
        /// Selects the first item only when the list was empty beforehand; adding to a list that
        /// already has items leaves the current selection alone. Example: an empty list given [X,Y]
        /// ends with X selected.
        /// </summary>
        public void AddRange(IEnumerable<T> values)
        {
            bool init = Count == 0;

            foreach (var item in values)
            {
                Add(item);
            }

            if (init)
            {
                Selection = this.FirstOrDefault();
            }
        }
        public void RemoveAll(IEnumerable<T> values)
        {
            foreach (var item in values)
            {
                Remove(item);
            }
        }

        /// <summary>
        /// Each indexer assignment raises a Replace collection notification. The selected index
        /// then follows the moved item: with [A,B,C] and index 2 selected, Swap(1,2) gives [A,C,B]
        /// and index 1 selected, still C.
        /// </summary>
        public void Swap(int idx1, int idx2)
        {
            var s1 = this[idx1];
            this[idx1] = this[idx2];
            this[idx2] = s1;
            if (idx1 == selectedIndex)
            {
                SetSelectedIndex(idx2);
            }
            else if (idx2 == selectedIndex)
            {
                SetSelectedIndex(idx1);
            }
        }
        public void Init(IEnumerable<T> values)
        {
            Init(values, values.FirstOrDefault());
        }
        /// <summary>
        /// Replaces all contents; the selection is applied only after every item has been added, so
        /// it may refer to any of the new values.
        /// </summary>
        public void Init(IEnumerable<T> values, T selection)
        {
            this.Clear();
            foreach (var item in values)
            {
                Add(item);
            }
            Selection = selection;
        }

        private void IncrementSelection()
        {
            Swap(SelectedIndex - 1, SelectedIndex);
        }
        private void DecrementSelection()
        {
            Swap(SelectedIndex, SelectedIndex + 1);
        }

        /// <summary>
        /// Lets the view model be used where a T is expected; a null view model yields default(T)
        /// instead of throwing.
        /// </summary>
        public static implicit operator T(ItemSelectViewModel<T> obj)
        {
            if (obj == null) return default;
            return obj.Selection;
        }
    }
    public class KeyValueSelectViewModel<K, V> : ItemSelectViewModel<KeyValuePair<K, V>>
    {
        public KeyValueSelectViewModel() : base()
        { }
        public KeyValueSelectViewModel(params KeyValuePair<K, V>[] values) : base(values)
        { }
        public KeyValueSelectViewModel(IEnumerable<KeyValuePair<K, V>> values) : base(values)
        { }

        public void Add(K key, V value)
        {
            Add(new KeyValuePair<K, V>(key, value));
        }
        /// <summary>
        /// Matches with object.Equals, so null keys compare equal. With no match FirstOrDefault
        /// returns a default pair, which becomes the selection.
        /// </summary>
        public void SelectByKey(K key)
        {
            Selection = this.FirstOrDefault(x => Equals(x.Key, key));
        }

        /// <summary>
        /// Selects the first pair whose value matches and returns true; with no match the current
        /// selection is left as it was and false is returned.
        /// </summary>
        public bool SetValue(V value)
        {
            foreach (var item in this)
            {
                if (Equals(item.Value, value))
                {
                    Selection = item;
                    return true;
                }
            }
            return false;
        }
    }
    public abstract class LeafViewModel : ViewModelBase, IFocusable, IDisposable
    {
        private bool disposedValue;

        public virtual ICommand ReleaseFocusCommand { get; }

        public event EventHandler RequestFocus;
        public event EventHandler ReleaseFocus;

        public LeafViewModel()
        {
            // RelayCommand calls CanReleaseFocus when asked whether it can execute, so overriding
            // that method gates the command.
            ReleaseFocusCommand = new RelayCommand(RaiseReleaseFocus, CanReleaseFocus);
        }
        protected void RaiseRequestFocus()
        {
            RequestFocus?.Invoke(this, EventArgs.Empty);
        }
        protected void RaiseReleaseFocus()
        {
            ReleaseFocus?.Invoke(this, EventArgs.Empty);
        }

        protected virtual bool CanReleaseFocus() => true;

    }
    public abstract class NavigableViewModel : NavigationNode, IFocusable
    {
        public event EventHandler RequestFocus;
        public event EventHandler ReleaseFocus;
        public event EventHandler<Exception> AbortFocus;

        private bool disableRequestFocus = false;

        public virtual ICommand ReleaseFocusCommand { get; }

        public NavigableViewModel()
        {
            ReleaseFocusCommand = new RelayCommand(RaiseReleaseFocus, CanReleaseFocus);
        }
        protected void RaiseRequestFocus()
        {
            if (disableRequestFocus) return;
            RequestFocus?.Invoke(this, EventArgs.Empty);
        }
        protected void RaiseReleaseFocus()
        {
            ReleaseFocus?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only the child that currently has focus can clear it; a release event from a child that
        /// was already replaced is ignored.
        /// </summary>
        protected virtual void ChildReleasedFocus(object obj, EventArgs e)
        {
            if (!CheckFocus(obj)) return;

            ClearFocus();
        }

        protected virtual bool CanReleaseFocus() => true;

        protected void RaiseAbortFocus(Exception e = null)
        {
            AbortFocus?.Invoke(this, e);
        }
        public virtual void GoHome()
        {
            ClearFocus();
        }
        /// <summary>
        /// base.Dispose runs first, which clears Focus when disposing; the flag is then set
        /// whatever disposing is, so later RaiseRequestFocus calls do nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            disableRequestFocus = true;
        }
    }
    public class NavigationNode : ViewModelBase, INavigationNode
    {
        private object focus;
        private bool autoDispose;
        public event EventHandler<object> FocusChanged;

        /// <summary>
        /// Holds the single child object that currently has focus; replacing it cleans up the
        /// previous child and may dispose it.
        /// </summary>
        public object Focus
        {
            get => focus;
            private set
            {
                // The old value is read before SetProperty so it can be cleaned up. autoDispose
                // still holds the flag given when that old child was set, because SetFocus writes
                // the new flag only after this setter resets it. Example: SetFocus(a) then
                // SetFocus(b, false) disposes a; SetFocus(a, false) then SetFocus(b) does not.
                var old = focus;
                if (SetProperty(ref focus, value))
                {
                    if (old != this)
                    {
                        if (old is ICleanup cm) cm.Cleanup();
                        if (autoDispose && old is IDisposable disposable) disposable.Dispose();
                    }

                    FocusChanged?.Invoke(this, focus);
                    autoDispose = false;
                }

            }
        }
        protected bool CheckFocus(object other)
        {
            return other == focus;
        }
        protected bool CheckNoFocus()
        {
            return CheckFocus(null);
        }
        protected bool CheckFocusType<T>()
        {
            return focus is T;
        }
        protected void ClearFocus()
        {
            SetFocus(null);
        }
        protected void SetFocus(object focus)
        {
            SetFocus(focus, true);
        }
        /// <summary>
        /// Setting the node itself as focus is mapped to null. The flag is stored after the
        /// assignment on purpose, so it applies to the new child when that child is replaced later,
        /// not to the child being replaced now.
        /// </summary>
        protected void SetFocus(object focus, bool autoDispose)
        {
            if (focus == this) focus = null;
            Focus = focus;
            this.autoDispose = autoDispose;
        }
        /// <summary>
        /// Clearing Focus on dispose cleans up the current child and disposes it if it was set with
        /// autoDispose true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                Focus = null;
            }
        }
    }
    public abstract class SelectionViewModel : SelectionViewModel<System.EventArgs>
    {
        public SelectionViewModel() : base()
        { }
        public SelectionViewModel(bool runAsync) : base(runAsync)
        { }
        protected override EventArgs DoConfirm() => EventArgs.Empty;
    }
    public abstract class SelectionViewModel<T> : ViewModelBase
    {
        public event EventHandler<T> Confirmed;
        public event EventHandler Canceled;

        public ICommand ConfirmCommand { get; }
        public ICommand CancelCommand { get; }
        public ICommand ResetCommand { get; }

        public SelectionViewModel() : this(true)
        { }
        /// <summary>
        /// With runAsync the confirm command runs Confirm through Task.Run, so DoConfirm and the
        /// Confirmed event run on a thread-pool thread instead of the caller's thread.
        /// </summary>
        public SelectionViewModel(bool runAsync)
        {
            if (runAsync)
            {
                ConfirmCommand = RegisterCommandRefreshOnValidation(new CommunityToolkit.Mvvm.Input.AsyncRelayCommand(ConfirmAsync, CanConfirm));
            }
            else
            {

                ConfirmCommand = RegisterCommandRefreshOnValidation(new CommunityToolkit.Mvvm.Input.RelayCommand(Confirm, CanConfirm));
            }

            CancelCommand = new CommunityToolkit.Mvvm.Input.RelayCommand(Cancel, CanCancel);
            ResetCommand = new CommunityToolkit.Mvvm.Input.RelayCommand(Reset, CanReset);
        }

        /// <summary>
        /// Steps run in a fixed order: the IsPreConfigmValid gate, then DoConfirm to build the
        /// result, then Confirmed with that result. If the gate returns false, nothing is raised.
        /// </summary>
        public virtual void Confirm()
        {
            if (!IsPreConfigmValid()) return;
            T result = DoConfirm();

            RaiseConfirmed(result);
        }
        public void Cancel()
        {
            DoCancel();
            RaiseCanceled();
        }
        public void Reset()
        {
            DoReset();
        }


        public Task ConfirmAsync()
        {
            return Task.Run(Confirm);
        }

        public Task CancelAsync()
        {
            return Task.Run(Cancel);
        }

        public Task ResetAsync()
        {
            return Task.Run(Reset);
        }


        protected abstract T DoConfirm();
        protected virtual void DoCancel()
        { }
        protected virtual void DoReset()
        { }

        protected virtual bool CanConfirm() => !HasErrors;
        protected virtual bool CanCancel() => true;
        /// <summary>
        /// Returns false by default, so ResetCommand stays disabled unless a derived class
        /// overrides this.
        /// </summary>
        protected virtual bool CanReset() => false;
        protected virtual bool IsPreConfigmValid() => true;

        protected void RaiseConfirmed(T args)
        {
            Confirmed?.Invoke(this, args);
        }
        protected void RaiseCanceled()
        {
            Canceled?.Invoke(this, EventArgs.Empty);
        }
        protected virtual void RefreshConfirmCommand()
        {
            NotifyCanExecuteChanged(ConfirmCommand);
        }

        protected virtual void RefreshCancelCommand()
        {
            NotifyCanExecuteChanged(CancelCommand);
        }
        protected virtual void RaiseCanResetDataChanged()
        {
            NotifyCanExecuteChanged(ResetCommand);
        }

        /// <summary>
        /// Commands that are not IRelayCommand are skipped. The refresh goes through
        /// DependencyUtils.ExecuteThreadsafe, so the hook decides on which thread CanExecuteChanged
        /// is raised.
        /// </summary>
        private void NotifyCanExecuteChanged(ICommand command)
        {
            if (command is CommunityToolkit.Mvvm.Input.IRelayCommand cmd)
            {


                DependencyUtils.ExecuteThreadsafe(() => { cmd.NotifyCanExecuteChanged(); });
            }
        }
        protected void RegisterPropertyEffectsConfirm(string property)
        {
            RegisterCommandPropertyDependency(property, ConfirmCommand);
        }
    }
    public class SequenceableViewModel : NavigableViewModel
    {
        public event EventHandler NavigateForward;
        public event EventHandler NavigateBackward;
        public event EventHandler NavigateCancel;

        private readonly RelayCommand navigateForwardCommand;
        private readonly RelayCommand navigateBackwardCommand;
        private readonly RelayCommand navigateCancelCommand;

        public ICommand NavigateForwardCommand => navigateForwardCommand;
        public ICommand NavigateBackwardsCommand => navigateBackwardCommand;
        public ICommand NavigateCancelCommand => navigateCancelCommand;

        public SequenceableViewModel()
        {
            // Each command calls an overridable Request method that by default only raises the
            // matching event; overrides can return a task and do work before raising.
            navigateForwardCommand = new RelayCommand(async () => await RequestNavigateForward(), CanNavigateForward);
            navigateBackwardCommand = new RelayCommand(async () => await RequestNavigateBackwards(), CanNavigateBackward);
            navigateCancelCommand = new RelayCommand(async () => await RequestNavigateCancel(), CanNavigateCancel);
        }

        protected virtual Task RequestNavigateForward()
        {
            RaiseNavigateForward();
            return Task.CompletedTask;
        }

        protected virtual Task RequestNavigateBackwards()
        {
            RaiseNavigateBackwards();
            return Task.CompletedTask;
        }
        protected virtual Task RequestNavigateCancel()
        {
            RaiseNavigateCancel();
            return Task.CompletedTask;
        }
        protected void RefreshNavigationAbility()
        {
            navigateForwardCommand.NotifyCanExecuteChanged();
            navigateBackwardCommand.NotifyCanExecuteChanged();
            navigateCancelCommand.NotifyCanExecuteChanged();
        }

        protected void RefreshForwardNavigationAbility()
        {
            navigateForwardCommand.NotifyCanExecuteChanged();
        }
        protected void RefreshBackwardsNavigationAbility()
        {
            navigateBackwardCommand.NotifyCanExecuteChanged();
        }

        protected void RefreshCancelNavigationAbility()
        {
            navigateCancelCommand.NotifyCanExecuteChanged();
        }


        protected virtual bool CanNavigateForward()
        {
            return true;
        }

        protected virtual bool CanNavigateBackward()
        {
            return true;
        }

        protected virtual bool CanNavigateCancel()
        {
            return true;
        }

        protected void RaiseNavigateForward()
        {
            NavigateForward?.Invoke(this, EventArgs.Empty);
        }

        protected void RaiseNavigateBackwards()
        {
            NavigateBackward?.Invoke(this, EventArgs.Empty);
        }
        protected void RaiseNavigateCancel()
        {
            NavigateCancel?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Forwards a child's navigation event only when the sender is the current focus, so events
        /// from children that are no longer focused are dropped.
        /// </summary>
        protected virtual void Passthru_RaiseNavigateForward<E>(object obj, E args)
        {
            if (CheckFocus(obj)) RaiseNavigateForward();
        }
        protected virtual void Passthru_RaiseNavigateBackwards<E>(object obj, E args)
        {
            if (CheckFocus(obj)) RaiseNavigateBackwards();
        }
        protected virtual void PassthruRaise_RaiseNavigateCancel<E>(object obj, E args)
        {
            if (CheckFocus(obj)) RaiseNavigateCancel();
        }
    }
    public class SettingsViewModel : ViewModelBase
    {
        public ICommand SaveCommand { get; }

        public ICommand ResetCommand { get; }

        private readonly HashSet<string> effectsSave = new HashSet<string>();

        public SettingsViewModel() : base()
        {
            SaveCommand = new AsyncRelayCommand(SaveAsync, CanSave);
            ResetCommand = new AsyncRelayCommand(ResetAsync, CanReset);
        }

        protected virtual bool CanSave() => CanSave(true);
        /// <summary>
        /// With refreshErrors true, every evaluation of the command's CanExecute validates all
        /// properties before HasErrors is read.
        /// </summary>
        protected virtual bool CanSave(bool refreshErrors)
        {
            if (refreshErrors)
            {
                ValidateAllProperties();
            }

            return !HasErrors;
        }

        public virtual void Save()
        {
            OnSettingsSaved();
        }

        /// <summary>
        /// Save runs on a thread-pool thread, so SettingsSaved is raised there as well.
        /// </summary>
        public Task SaveAsync()
        {
            return Task.Run(Save);
        }

        protected virtual bool CanReset() => true;

        public virtual void Reset() { }

        public Task ResetAsync()
        {
            return Task.Run(Reset);
        }

        /// <summary>
        /// An empty or null property name, which signals that all properties changed, or a name
        /// registered through NotifyCanSaveOnPropertyChange makes SaveCommand check whether it can
        /// execute again.
        /// </summary>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (string.IsNullOrEmpty(e.PropertyName) || effectsSave.Contains(e.PropertyName))
            {
                (SaveCommand as IRelayCommand)?.NotifyCanExecuteChanged();

            }
        }
        /// <summary>
        /// Names are kept in a set, so registering the same property twice has no further effect.
        /// </summary>
        protected void NotifyCanSaveOnPropertyChange(string propertyName)
        {
            effectsSave.Add(propertyName);
        }


        public event EventHandler SettingsSaved;

        protected void OnSettingsSaved()
        {
            SettingsSaved?.Invoke(this, EventArgs.Empty);
        }
    }
}
