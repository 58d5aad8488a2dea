using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Windows.Input;

namespace Zaldefen.Mvvm.Services.Dialog
{
    /// <summary>
    /// Viewmodel object containing formatting data for constructing a user response dialog.
    /// </summary>
    public abstract class DialogViewModel : ObservableObject, IModal, IDisposable
    {
        /// <summary>
        /// Header title
        /// </summary>
        public string Title
        {
            // Title is null until set, since the field has no initializer.
            get => title;
            set => SetProperty(ref title, value);
        }
        /// <summary>
        /// Collection of strings that will each get presented as lines in the view
        /// </summary>
        public IList<string> Lines { get; } = new ObservableCollection<string>();
        /// <summary>
        /// Command to trigger when the view is to be closed
        /// </summary>
        public abstract ICommand SelectCommand { get; }
        /// <summary>
        /// true if the Close method has been called, false otherwise
        /// </summary>
        public bool IsClosed { get; private set; }

        /// <summary>
        /// Instruct the view to close itself
        /// </summary>
        public void Close()
        {
            // Locking on this serializes concurrent Close calls, and handlers run while the lock
            // is held.
            lock (this)
            {
                // Set before raising so handlers already see the dialog as closed.
                IsClosed = true;
                // Each Close raises the event again; there is no guard against closing twice.
                RequestClose?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Event triggered when Close is run.  provide your viewmodel with a handler
        /// to dismiss whatever UI it wishes to.
        /// </summary>
        public event EventHandler? RequestClose;

        /// <summary>
        /// dummy flag to avoid recursive discordances with the DIspose pattern.
        /// </summary>
        private bool disposedValue;
        private string title;
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // Only the flag is set; there are no resources to release at this level.
                disposedValue = true;
            }
        }

        /// <summary>
        /// Standard disposal paradigm.  Do not override
        /// </summary>
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
            // Finalization is suppressed because no cleanup is left for a finalizer.
            GC.SuppressFinalize(this);
        }
    }
}
