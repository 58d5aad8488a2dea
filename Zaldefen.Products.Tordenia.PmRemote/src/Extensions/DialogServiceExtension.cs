/*
 * Adds an input-dialog helper to any IDialogService. It fills a request view model with the text,
 * button label and default input, waits for the dialog, and returns whatever Input holds
 * afterward, which is still the default if nothing changed it. ShowError(exception) shows the
 * exception's message under the standard error title.
 */
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Misc;

namespace Zaldefen.Products.Tordenia.PmRemote.Extensions
{
    public static class DialogServiceExtension
    {
        public static async Task<string> ShowInputDialog(this IDialogService diaServ, string button_text, string text, string default_input)
        {
            ReqInputDialogViewModel vm = new ReqInputDialogViewModel()
            {
                Text = text,
                Button_Text = button_text,
                Input = default_input
            };

            await diaServ.ShowDialog(vm);

            return vm.Input;
        }

        public static Task ShowError(this IDialogService diaServ, Exception error) =>
            diaServ.ShowError(error, Properties.Strings.DlgTitle_Error);
    }
}
