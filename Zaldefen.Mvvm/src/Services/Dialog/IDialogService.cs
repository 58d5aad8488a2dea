using System;
using System.Threading.Tasks;

namespace Zaldefen.Mvvm.Services.Dialog
{
    /// <summary>
    /// Provides a dialog with a specified viewmodel.  Dialogs are presented as the root
    /// dialog element, as an overlay on the current viewmodel.
    /// </summary>
    public interface IDialogService
    {

        #region Temporary Dialogs

        /// <summary>
        /// Shows a temporary dialog.  This dialog will remain indefinitely until the return dispose handle is destroyed.
        /// </summary>
        /// <param name="message"> message to be shown </param>
        /// <param name="title"> header title </param>
        /// <returns> Dispose handle</returns>
        IDisposable ShowTemporaryDialog(string message, string title);

        /// <summary>
        /// Shows a temporary dialog.  This dialog will remain indefinitely until the return dispose handle is destroyed.
        /// </summary>
        /// <param name="vm"> viewModel to display in the temporary dialog</param>
        /// <returns> dispose handle</returns>
        IDisposable ShowTemporaryDialog(IModal vm);

        #endregion

        #region Message Dialogs

        /// <summary>
        /// Display a simple textual notification.  The dialog will close when any button is pressed 
        /// </summary>
        /// <param name="message"> text body of the message </param>
        /// <param name="title"> title header</param>
        /// <returns></returns>
        Task ShowMessage(string message, string title);


        /// <summary>
        /// Display a simple yes/no style question as text
        /// </summary>
        /// <param name="message"> text body of the message</param>
        /// <param name="title"> title header</param>
        /// <param name="buttonConfirmText"> text to display on the confirm button </param>
        /// <param name="buttonCancelText"> text to display on the cancel button</param>
        /// <param name="afterHideCallback"> action to run when a button is pressed.  Bool is true for the confirmation button, false otherwise</param>
        /// <returns>true if the external user selects the "confirm" option</returns>
        Task<bool> ShowMessage(string message, string title, string buttonConfirmText, string buttonCancelText, Action<bool>? afterHideCallback);

        /// <summary>
        /// Display an error as text to the user.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="title"></param>
        /// <param name="buttonText"></param>
        /// <param name="afterHideCallback"> code to run when the dialog is dismissed </param>
        /// <returns></returns>
        Task ShowError(string message, string title, string buttonText, Action? afterHideCallback);

        /// <summary>
        /// Displays an error as text with a yes/no prompt to retry the error
        /// </summary>
        /// <param name="message"></param>
        /// <param name="title"></param>
        /// <param name="buttonRetryText"></param>
        /// <param name="buttonCancelText"></param>
        /// <param name="afterHideCallback">lambda to run after selection OR dismissal of the alert</param>
        /// <returns> True if retry was selected, false otherwise. </returns>
        Task<bool> ShowErrorWithRetry(string message, string title, string buttonRetryText, string buttonCancelText, Action<bool>? afterHideCallback);

        /// <summary>
        /// Displays an error as text with a yes/no prompt to retry the error
        /// </summary>
        /// <param name="error"></param>
        /// <param name="title"></param>
        /// <param name="buttonRetryText"></param>
        /// <param name="buttonCancelText"></param>
        /// <param name="afterHideCallback">lambda to run after selection OR dismissal of the alert</param>
        /// <returns> True if retry was selected, false otherwise. </returns>
        Task<bool> ShowErrorWithRetry(Exception error, string title, string buttonRetryText, string buttonCancelText, Action<bool>? afterHideCallback);

        #endregion

        #region Custom Viewmodel Dialogs

        /// <summary>
        /// Show the given viewmodel in a dialog, and block until the viewmodel calls RequestClose
        /// </summary>
        /// <param name="vm"> Model to show in the dialog</param>
        /// <returns></returns>
        Task ShowDialog(IModal vm);
        #endregion
    }
}
