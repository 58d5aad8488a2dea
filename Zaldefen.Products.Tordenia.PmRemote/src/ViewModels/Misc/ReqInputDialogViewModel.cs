/*
 * Holds a prompt text, a button caption and the user's typed input for a single-input dialog, with
 * each property raising change notification when it is set.
 */
using System.Windows.Input;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Misc
{
    public class ReqInputDialogViewModel : DefaultDialogViewModel
    {
        string _input;
        string _text;
        string _button_text;
        public ICommand SumbitCommand { get; }

        public ReqInputDialogViewModel()
        {
            // Submitting closes the dialog as its OK option does; the caller then reads Input.
            SumbitCommand = new CommunityToolkit.Mvvm.Input.RelayCommand(() => MakeSelection(true));
        }

        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }
        public string Button_Text
        {
            get => _button_text;
            set => SetProperty(ref _button_text, value);
        }
        public string Input
        {
            get => _input;
            set => SetProperty(ref _input, value);
        }
    }
}
