using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;

using CommunityToolkit.Mvvm.ComponentModel;

using System.Runtime.CompilerServices;

using System.Collections.Generic;
using System.Windows.Input;
using Zaldefen.Common.Util;
using CommunityToolkit.Mvvm.Input;
using Zaldefen.Common.Collections;
using static Zaldefen.Mvvm.DependencyUtils;

namespace Zaldefen.Mvvm.ViewModel
{
    /// <summary>
    /// Base view model that counts busy operations and re-notifies registered commands when their
    /// properties, external sources or validation state change.
    /// </summary>
    public abstract class ViewModelBase : ObservableValidator, IDisposable, ICleanup
    {
        /// <summary>
        /// Flag to indicate whether this object is busy.  Notifies when the busy counter is set to zero or above zero.
        /// </summary>
        public bool IsBusy => busyCounter != 0;
        /// <summary>
        /// A flag to indicate whether the view has been requested a close externally.  Defaults to true.  Set to false if a user closing the
        /// view would result in data loss, and will let the user negotiate saving data or closing manually.
        /// </summary>
        public virtual bool CanBeClosedExternally { get => true; set { } }

        /// <summary>
        /// Record of what commands depends on what notifying properties to help raise their CanExecuteChanged events
        /// </summary>
        private readonly Dictionary<string, HashSet<IRelayCommand>> commandDependencies = new Dictionary<string, HashSet<IRelayCommand>>();
        /// <summary>
        /// Record of commands that should be refresehed when this object validation state changes
        /// </summary>
        private readonly HashSet<IRelayCommand> validatedCommands = new HashSet<IRelayCommand>();
        /// <summary>
        /// Record of what commands from external sources depend on each property
        /// </summary>
        private readonly Dictionary<object, Dictionary<string, HashSet<IRelayCommand>>> externalCommandDependencies =
               new Dictionary<object, Dictionary<string, HashSet<IRelayCommand>>>();
        /// <summary>
        /// monitor for changes to the busy counter
        /// </summary>
        private readonly Mutex busyCounterMonitor = new Mutex();
        /// <summary>
        /// Utility tool to manage disposable ressource.  Adding IDisposables to this guarentees they will be disposed of when this object is.
        /// </summary>
        protected readonly Janitor disposables = new Janitor();
        /// <summary>
        /// dummy flag to avoid recursive discordances with the DIspose pattern.
        /// </summary>
        private bool disposedValue;
        /// <summary>
        /// Counter to denote the number of processes that have marked this viewmodel as busy
        /// </summary>
        private int busyCounter;

        public ViewModelBase()
        {
            // Subscribing to its own events lets property and validation changes drive the command
            // registries without derived classes calling anything.
            PropertyChanged += ViewModelBase_PropertyChanged;
            ErrorsChanged += ViewModelBase_ErrorsChanged;
        }

        /// <summary>
        /// Safely notify a command that it should recheck its CanExecute state.
        /// </summary>
        public void SafeCommandNotify(ICommand command)
        {
            if (command is IRelayCommand iCommand)
            {
                // A non-relay command has no NotifyCanExecuteChanged, so it is silently skipped.
                ExecuteThreadsafe(iCommand.NotifyCanExecuteChanged);
            }
        }

        /// <summary>
        /// Central mechanism for notifying commands to run CanExecute.  Use in place of commandX.NotifyCanExecute()
        /// </summary>
        /// <param name="commands"> Sequence of commands to notify </param>
        public void SafeCommandNotify(params ICommand[] commands)
        {
            // Commands that are not IRelayCommand are filtered out rather than rejected.
            foreach (var item in commands.OfType<IRelayCommand>())
            {
                ExecuteThreadsafe(item.NotifyCanExecuteChanged);
            }
        }

        /// <summary>
        /// Establishes a dependency that notifies the command whenver the property notifies a change
        /// </summary>
        /// <param name="property"> the property npath to notify on</param>
        /// <param name="command"> the command to link </param>
        protected void RegisterCommandPropertyDependency(string property, ICommand command)
        {
            // A command that is not an IRelayCommand becomes null here and is ignored by the
            // generic overload.
            RegisterCommandPropertyDependency(property, command as IRelayCommand);
        }

        /// <summary>
        /// Establishes a dependency that notifies the command whenver the property notifies a change.  Safe for pattern chaining and lambdas.
        /// </summary>
        /// <param name="property"> the property npath to notify on</param>
        /// <param name="command"> the command to link </param>
        /// <returns> the command passed in </returns>
        protected T RegisterCommandPropertyDependency<T>(string property, T command) where T: IRelayCommand
        {
            // A null command registers nothing and returns default, so chained calls see null
            // back.
            if (command == null)
            {
                return default;
            }
            // Registration is keyed by the exact property name string, so it must match the name
            // raised in PropertyChanged.
            commandDependencies.ComputeIfAbsent(property).Add(command);
            return command;
        }

        /// <summary>
        /// Register a command to refresh when this view model's validation state changes.  Safe for chaining and lambdas
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="command"></param>
        /// <returns></returns>
        protected T RegisterCommandRefreshOnValidation<T>(T command) where T : ICommand
        {
            // Only relay commands are tracked, but the original command is always returned so
            // chaining works for any ICommand.
            if(command is IRelayCommand iCommand)
            {
                validatedCommands.Add(iCommand);
            }
            return command;
        }

        /// <summary>
        /// Sets the field and raises PropertyChanged like SetProperty, then runs onChanged, only when the value changed.
        /// </summary>
        protected bool SetProperty<T>(ref T field, T newValue, Action onChanged, [CallerMemberName] string? propertyName = null)
        {
            if (!SetProperty(ref field, newValue, propertyName)) return false;
            onChanged?.Invoke();
            return true;
        }

        /// <summary>
        /// Performs cleanup operations of a short-term nature, that don't carry the same import as Dispose.
        /// As an example, it attempts to cancel any ongoing operations, though probably can't guarentee success.
        /// Default is to do nothing.
        /// </summary>
        public virtual void Cleanup()
        {
            
        }

        /// <summary>
        /// Internal mechanism that manages the busy counter.  Each caller of this method will tick the busy
        /// type up by one and notify any observers, and will return a busy handle that, when disposed, will
        /// tick back down.  Use this when doing multiple repeated operations in a view model method to ensure
        /// that the IsBusy flag stays up for as long as the method is improvisationally accomplishing its goals.
        /// </summary>
        /// <returns></returns>
        protected IDisposable GetBusyHandle()
        {
            // Incrementing and raising under the same lock keeps IsBusy notifications in counter
            // order across threads.
            lock (busyCounterMonitor)
            {
                busyCounter++;
                OnPropertyChanged(nameof(IsBusy));
                // Each handle decrements once when disposed, so every GetBusyHandle call must be
                // paired with disposing its handle to let IsBusy return to false.
                return new DisposeHandle(ReleaseBustCounter);
            }
        }
        /// <summary>
        /// Map to release the busy counter
        /// </summary>
        private void ReleaseBustCounter()
        {
            // Takes the same lock as the increment so a release cannot interleave with an acquire.
            lock (busyCounterMonitor)
            {
                busyCounter--;
                OnPropertyChanged(nameof(IsBusy));
            }
        }

        /// <summary>
        /// Establishes a dependency that notifies the command when an external source changes the value of a property.
        /// </summary>
        /// <param name="external"></param>
        /// <param name="property"></param>
        /// <param name="command"></param>
        protected void RegisterCommandPropertyDependency(INotifyPropertyChanged external, string property, ICommand command)
        {
            // Non-relay commands become null and are ignored by the generic overload.
            RegisterExternalCommandPropertyDependency(external, property, command as IRelayCommand);
        }

        /// <summary>
        /// Establishes a dependency that notifies the command when an external source changes the value of a property.  Safe for chaining and lambdas.
        /// </summary>
        /// <param name="external"> The external soruce notifying PropertyChanged</param>
        /// <param name="property"> Name of the property to monitor</param>
        /// <param name="command"> Command to notifiy when property changes </param>
        /// <returns> the command passed in</returns>
        protected T RegisterExternalCommandPropertyDependency<T>(INotifyPropertyChanged external, string property, T command) where T: IRelayCommand
        {
            // A null command leaves the external source unsubscribed and returns default.
            if(command == null)
            {
                return default;
            }
            // The source is subscribed only once, on its first registration, so several properties
            // on it share one handler.
            if( !externalCommandDependencies.TryGetValue(external, out var propertyMap) )
            {
                //first time registering this object
                propertyMap = new Dictionary<string, HashSet<IRelayCommand>>();
                externalCommandDependencies.Add(external, propertyMap);
                // This subscription holds a reference from the external source to this view model
                // until Dispose removes it.
                external.PropertyChanged += ViewModelBase_PropertyChanged;
            }
            propertyMap.ComputeIfAbsent(property).Add(command);

            return command;
        }

        /// <summary>
        /// Mechanism that raises the necessary command events when this object's property changes.  Monitors and raises these events
        /// for both this object and any external sources predefined with a RegisterCommandPropertyDependency call
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ViewModelBase_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // Local and external changes share one handler, so the sender decides which registry
            // is searched.
            if (sender == this)
            {
                // this is a local property change.  find commands that depend on it to notify when changed.
                RaiseCommandCanExecuteChanged(e.PropertyName, commandDependencies);
            }
            else if (externalCommandDependencies.TryGetValue(sender, out var map))
            {
                // A sender that was never registered falls through with no effect.
                RaiseCommandCanExecuteChanged(e.PropertyName, map);
            }
        }


        /// <summary>
        /// Notifies the utility commands that validation state has changed and their CanExecute methods should be recalled
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ViewModelBase_ErrorsChanged(object? sender, DataErrorsChangedEventArgs e)
        {
            // Every validation change refreshes all validated commands, whichever property's
            // errors changed.
            ExecuteThreadsafe(() =>
            {
                foreach (var command in validatedCommands)
                {
                    command.NotifyCanExecuteChanged();
                }
            });
        }

        /// <summary>
        /// Finds if any commands depend on this property and notifies the commands of the change
        /// </summary>
        /// <param name="propertyName"> the property changed</param>
        /// <param name="registry"> the map of commands and their dependencies</param>
        private static void RaiseCommandCanExecuteChanged(string? propertyName, Dictionary<string, HashSet<IRelayCommand>> registry)
        {
            // A null or empty name follows the PropertyChanged convention of meaning every
            // property changed.
            if (string.IsNullOrEmpty(propertyName))
            {
                //if the name is empty, assume all properties have changed, and notify every command
                ExecuteThreadsafe(() =>
                {
                    foreach (var dependencyList in registry.Values)
                    {
                        foreach (var dependant in dependencyList)
                        {
                            dependant.NotifyCanExecuteChanged();
                        }
                    }
                });
                // Returning here keeps the empty name from also being looked up as a key.
                return;
            }
            // A property with no registered commands raises nothing.
            if (registry.TryGetValue(propertyName, out var commands))
            {
                ExecuteThreadsafe(() =>
                {
                    foreach (var command in commands)
                    {
                        command.NotifyCanExecuteChanged();
                    }
                });
            }
        }

        /// <summary>
        /// Properly dispose of this object, removing it from owned lists.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // The guard makes repeated Dispose calls a no-op.
            if (!disposedValue)
            {
                if (disposing)
                {
                    //Properly dispose of instance ressources
                    disposables.Dispose();
                    busyCounterMonitor.Dispose();
                    // The registries are cleared after the janitor runs, so disposables released
                    // there may still raise notifications that reach the commands.
                    commandDependencies.Clear();
                    validatedCommands.Clear();
                    // Detaching from its own events stops later changes from reaching the now
                    // empty registries.
                    PropertyChanged -= ViewModelBase_PropertyChanged;
                    ErrorsChanged -= ViewModelBase_ErrorsChanged;
                    //remove command lists from external objects
                    foreach (var ext in externalCommandDependencies.Keys)
                    {
                        // Every key was added as an INotifyPropertyChanged, so this test always
                        // passes; it only gives a typed reference for unsubscribing.
                        if (ext is INotifyPropertyChanged inpc)
                        {
                            //we're ceasing to care about this object
                            inpc.PropertyChanged -= ViewModelBase_PropertyChanged;
                        }
                    }
                    // Clearing the map after unsubscribing drops the last references to the
                    // external sources.
                    externalCommandDependencies.Clear();
                    
                }
            }

            // Set outside the disposing branch so a finalizer path also marks the object disposed.
            disposedValue = true;
        }

        /// <summary>
        /// Standard disposal paradigm.  Do not override
        /// </summary>
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
            // Finalization is suppressed because all cleanup has already been done.
            GC.SuppressFinalize(this);
        }
    }
}
