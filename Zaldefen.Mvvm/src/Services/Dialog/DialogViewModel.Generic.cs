using System;
using CommunityToolkit.Mvvm.Input;
using System.Collections.Generic;
using System.Windows.Input;

namespace Zaldefen.Mvvm.Services.Dialog
{
    /// <summary>
    /// Adapter class, allowing a default tracking mechanism for string and viewmodel selections of buttons.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class DialogViewModel<T> : DialogViewModel
    {
        /// <summary>
        /// Handler to notify when the user selects a command
        /// </summary>
        public event EventHandler<T>? SelectionMade;
        /// <summary>
        /// Generic command to respond to any button on the dialog.  It is assumed all buttons on the dialog
        /// are of the same type.
        /// </summary>
        public override ICommand SelectCommand { get; }
        /// <summary>
        /// Generic listing of all buttons and their representative values.  The button indices in the dialog
        /// must match the ordering in this list
        /// </summary>
        public abstract IReadOnlyList<KeyValuePair<string, T>> Options { get; }

        //utility accessor to allow the dialog service to read the resultant selection
        public T Selection { get; protected set; }

        /// <summary>
        /// One command serves every button, with each button passing its own value as the
        /// parameter.
        /// </summary>
        public DialogViewModel()
        {
            SelectCommand = new RelayCommand<T>(MakeSelection);
        }

        /// <summary>
        /// Callback to record and save the result from the view
        /// </summary>
        /// <param name="index"></param>
        protected void MakeSelection(T index)
        {
            // Selection is stored before SelectionMade and Close, so handlers of either already
            // see the chosen value.
            Selection = index;
            SelectionMade?.Invoke(this, Selection);
            // Closing here means any button press ends the dialog.
            Close();
        }
    }
}
