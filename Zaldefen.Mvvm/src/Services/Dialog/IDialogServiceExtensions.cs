using System;
using System.Threading.Tasks;

namespace Zaldefen.Mvvm.Services.Dialog
{
    public static class IDialogServiceExtensions
    {
        /// <summary>
        /// Shows the status with an empty title and no submessage.
        /// </summary>
        public static IDisposable ShowIndeterminateProgress(this IDialogService dlg, string status)
            => ShowIndeterminateProgress(dlg, string.Empty, status, string.Empty);

        public static IDisposable ShowIndeterminateProgress(this IDialogService dlg, string title, string status)
            => ShowIndeterminateProgress(dlg, title, status, string.Empty);

        public static IDisposable ShowIndeterminateProgress(this IDialogService dlg, string title, string status, string submessage)
        {
            // The view model is not kept here, so the caller cannot update it; disposing the
            // returned handle closes it.
            var pvm = new ProgressDialogViewModel()
            {
                Title = title,
                Status1 = status,
                Status2 = submessage
            };
            // Sets the bar to indeterminate so no numeric progress is shown.
            pvm.SetIndetermate();
            return dlg.ShowTemporaryDialog(pvm);
        }

        #region Message shortcuts
        /// <summary>
        /// Shortcut method.  Delegates to the <see cref="IDialogService.ShowError(string, string, string, Action?)"/> method.
        /// Useful to quickly popup an error message dialog.
        /// </summary>
        /// <param name="dSvc">IDialogService</param>
        /// <param name="message"></param>
        /// <param name="title"></param>
        /// <returns></returns>
        public static async Task ShowError(this IDialogService dSvc, string message, string title) => await dSvc.ShowError(message, title, "OK", null);

        /// <summary>
        /// Shortcut method.  Delegates to the <see cref="IDialogService.ShowError(string, string, string, Action?)"/> method.
        /// Useful to quickly popup an error message dialog.
        /// </summary>
        /// <param name="dSvc">IDialogService</param>
        /// <param name="error"></param>
        /// <param name="title"></param>
        /// <returns></returns>
        public static async Task ShowError(this IDialogService dSvc, Exception error, string title) => await dSvc.ShowError(error.Message, title, "OK", null);


        /// <summary>
        /// Shortcut method.  Delegates to the <see cref="IDialogService.ShowError(string, string, string, Action?)"/> method.
        /// Useful to quickly popup an error message dialog.
        /// </summary>
        /// <param name="dSvc">IDialogService</param>
        /// <param name="message"></param>
        /// <param name="title"></param>
        /// <param name="buttonText"></param>
        /// <returns></returns>
        public static async Task ShowError(this IDialogService dSvc, string message, string title, string buttonText) => await dSvc.ShowError(message, title, buttonText, null);


        /// <summary>
        /// Shortcut method.  Delegates to the <see cref="IDialogService.ShowError(string, string, string, Action?)"/> method.
        /// Useful to quickly popup an error message dialog.
        /// </summary>
        /// <param name="dSvc">IDialogService</param>
        /// <param name="error"></param>
        /// <param name="title"></param>
        /// <param name="buttonText"></param>
        /// <returns></returns>
        public static async Task ShowError(this IDialogService dSvc, Exception error, string title, string buttonText) => await dSvc.ShowError(error.Message, title, buttonText, null);

        /// <summary>
        /// Passes no callback, so only the returned bool reports the choice.
        /// </summary>
        public static async Task<bool> ShowErrorWithRetry(this IDialogService dSvc, string message, string title, string buttonRetryText, string buttonCancelText) => await dSvc.ShowErrorWithRetry(message, title, buttonRetryText, buttonCancelText, null);

        public static async Task<bool> ShowErrorWithRetry(this IDialogService dSvc, Exception error, string title, string buttonRetryText, string buttonCancelText) => await dSvc.ShowErrorWithRetry(error.Message, title, buttonRetryText, buttonCancelText, null);

        /// <summary>
        /// Shortcut method.  Shows a message with a single button and no cancel option.
        /// Useful to quickly popup a message dialog.
        /// </summary>
        /// <param name="dSvc">IDialogService</param>
        /// <param name="message"></param>
        /// <param name="title"></param>
        /// <param name="buttonText"></param>
        /// <returns></returns>
        public static async Task ShowMessage(this IDialogService dSvc, string message, string title, string buttonText) => await ShowMessage(dSvc, message, title, buttonText, null);

        /// <summary>
        /// Returns true only when the confirm button was chosen.
        /// </summary>
        public static async Task<bool> ShowMessage(this IDialogService dSvc, string message, string title, string buttonConfirmText, string buttonCancelText) => await dSvc.ShowMessage(message, title, buttonConfirmText, buttonCancelText, null);
        #endregion

    }
}
