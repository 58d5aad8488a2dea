using System;

namespace Zaldefen.Mvvm.ViewModel
{
    /// <summary>
    /// Represents a hierarchical node (such as this viewmodel representing a single tab of a TabControl).
    /// The Focus property can be bound to the parent node view's property influencing which child node should be
    /// displayed. This one property exposes the main focus of this viewmodel node, and the FocusChanged event will
    /// allow the parent view to follow this viewmodel's focus instead of expecting a UI event.
    /// </summary>
    public interface INavigationNode
    {
        /// <summary>
        /// current focus of this node group.  Set this value to a child viewmodel to map this node's focus to that descendant
        /// </summary>
        public object Focus { get; }
        /// <summary>
        /// Event to decribe a change in focus.
        /// </summary>
        public event EventHandler<Object> FocusChanged;
    }
}
