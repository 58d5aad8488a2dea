using System;

namespace Zaldefen.Mvvm.Services.Dialog
{
    /// <summary>
    /// Interface representing a temporary object that will be presented to the user.
    /// </summary>
    public interface IModal
    {
        /// <summary>
        /// Event triggered when RequestClose is run.  provide your viewmodel with a handler
        /// to dismiss whatever UI it wishes to.
        /// </summary>
        event EventHandler RequestClose;
        /// <summary>
        /// true if the Close method has been called, false otherwise
        /// </summary>
        bool IsClosed { get; }
        /// <summary>
        /// Instruct the view to close itself
        /// </summary>
        void Close();
    }
}
