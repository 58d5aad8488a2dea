using System;

namespace Zaldefen.Mvvm.ViewModel
{
    /// <summary>
    /// Represents an object whose ownership in a view can be taken away.
    /// Useful for notifying viewmodels that they need to release control over their associated (non-binding)
    /// UI ressources.
    /// </summary>
    public interface IFocusable
    {
        /// <summary>
        /// Notifies that this window is requesting the ability to focus.
        /// </summary>
        event EventHandler RequestFocus;
        /// <summary>
        /// Notifies this window is relinquishing the ability to focus.
        /// </summary>
        event EventHandler ReleaseFocus;
    }
}
