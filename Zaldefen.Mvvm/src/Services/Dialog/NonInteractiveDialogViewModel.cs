using CommunityToolkit.Mvvm.Input;
using System.Collections.Generic;
using System.Windows.Input;

namespace Zaldefen.Mvvm.Services.Dialog
{
    /// <summary>
    /// Viewmodel for a dialog that does not require a response from the user
    /// </summary>
    public sealed class NonInteractiveDialogViewModel : DialogViewModel<string>
    {
        /// <summary>
        /// Close takes no argument, so the selection is never recorded and stays null.
        /// </summary>
        public NonInteractiveDialogViewModel()
        {
            SelectCommand = new RelayCommand(Close);
        }


        /// <summary>
        /// returns an empty list -- this type of dialog cannot be responded to
        /// </summary>
        public override sealed IReadOnlyList<KeyValuePair<string, string>> Options { get; } = new List<KeyValuePair<string, string>>();

        public override sealed ICommand SelectCommand { get; }
    }
}
