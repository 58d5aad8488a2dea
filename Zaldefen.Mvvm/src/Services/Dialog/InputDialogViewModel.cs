/*
 * Dialog view model adding a writable InputResult string, which raises no PropertyChanged when
 * set.
 */
using System.Windows.Input;

namespace Zaldefen.Mvvm.Services.Dialog
{
    public class InputDialogViewModel : DialogViewModel
    {
        public InputDialogViewModel() { }
        public string InputResult { get; set; }
        public override ICommand SelectCommand { get; }
    }
}
