using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Zaldefen.Common.Util;

namespace Zaldefen.Mvvm.Services.Dialog
{
    /// <summary>
    /// Implements the most common manipulations you might want to perform on a
    /// <see cref="IDialogService"/>.  Inherit from this class and override the ShowDialog method
    /// to implement a custom dialog service.  Note that all methods by default are dispatched directly
    /// to ShowDialog, unless the concrete class overrides them themselves. 
    /// </summary>
    public abstract class DialogServiceBase : IDialogService
    {
        /// <summary>
        /// Shows a temporary dialog with centered text.  This dialog will close automatically when the resulting handle is disposed
        /// </summary>
        /// <param name="message"> message to be shown </param>
        /// <param name="title"> header title </param>
        /// <returns> Dispose handle</returns>
        public virtual IDisposable ShowTemporaryDialog(string message, string title)
        {
            NonInteractiveDialogViewModel dlg = new NonInteractiveDialogViewModel()
            {
                Title = title
            };
            // The message becomes the single body line.
            dlg.Lines.Add(message);
            // The handle returned here closes the view model and then disposes it.
            IDisposable handle = ShowTemporaryDialog(dlg);
            return new DisposeHandle(() => { handle.Dispose(); dlg.Dispose(); });

        }

        /// <summary>
        /// Shows a temporary dialog.  This dialog will remain indefinitely until the return dispose handle is destroyed.
        /// </summary>
        /// <param name="dialogVm"> viewModel to display in the temporary dialog</param>
        /// <returns> dispose handle</returns>
        public virtual IDisposable ShowTemporaryDialog(IModal dialogVm)
        {
            // The dialog is started without being awaited, so the handle returns at once while the
            // dialog stays up.
            Task.Run(async () =>
            {
                try
                {
                    await ShowDialog(dialogVm);
                }
                catch (Exception ex)
                {
                    // Exceptions would otherwise be lost in the unobserved task, so they are
                    // traced instead.
                    Trace.TraceError(ex.ToString());
                }
            });

            // Disposing the handle calls Close, which raises RequestClose and ends the background
            // ShowDialog wait.
            return new DisposeHandle(dialogVm.Close);
        }

        /// <summary>
        /// Give a simple text notification.  Provides a single button to clear the dialog
        /// </summary>
        /// <param name="message"></param>
        /// <param name="title"></param>
        /// <returns></returns>
        public virtual Task ShowMessageBox(string message, string title) => ShowMessage(message, title);

        /// <summary>
        /// Display a textual error notification to the user.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="title"></param>
        /// <param name="buttonText"></param>
        /// <param name="afterHideCallback"> code to run when the dialog is dismissed </param>
        /// <returns></returns>
        public virtual Task ShowError(string message, string title, string buttonText, Action? afterHideCallback) => ShowMessage(message, title, buttonText, afterHideCallback);


        /// <summary>
        /// Display a textual error notification to the user.
        /// </summary>
        /// <param name="error"></param>
        /// <param name="title"></param>
        /// <param name="buttonText"></param>
        /// <param name="afterHideCallback"> code to run when the dialog is dismissed </param>
        /// <returns></returns>
        public virtual Task ShowError(Exception error, string title, string buttonText, Action? afterHideCallback) => ShowError(error.Message, title, buttonText, afterHideCallback);

        /// <summary>
        /// Displays an error with a yes/no prompt
        /// </summary>
        /// <param name="message"></param>
        /// <param name="title"></param>
        /// <param name="buttonRetryText"></param>
        /// <param name="buttonCancelText"></param>
        /// <param name="afterHideCallback"></param>
        /// <returns></returns>
        public virtual Task<bool> ShowErrorWithRetry(string message, string title, string buttonRetryText, string buttonCancelText, Action<bool>? afterHideCallback) => ShowMessage(message, title, buttonRetryText, buttonCancelText, afterHideCallback);

        /// <summary>
        /// Displays an error with a yes/no prompt
        /// </summary>
        /// <param name="error"></param>
        /// <param name="title"></param>
        /// <param name="buttonRetryText"></param>
        /// <param name="buttonCancelText"></param>
        /// <param name="afterHideCallback"></param>
        /// <returns></returns>
        public virtual Task<bool> ShowErrorWithRetry(Exception error, string title, string buttonRetryText, string buttonCancelText, Action<bool>? afterHideCallback) => ShowErrorWithRetry(error.Message, title, buttonRetryText, buttonCancelText, afterHideCallback);

        /// <summary>
        /// Display a simple notification.  The dialog will close when any button is pressed 
        /// </summary>
        /// <param name="message"> text body of the message </param>
        /// <param name="title"> title header</param>
        /// <returns></returns>
        public virtual Task ShowMessage(string message, string title) => ShowMessage(message, title, "OK", null, _ => { });

        /// <summary>
        /// Display a simple notification.  The dialog will close when any button is pressed.  
        /// </summary>
        /// <param name="message"> text body of the message </param>
        /// <param name="title"> title header</param>
        /// <param name="buttonText"> text to display on the button</param>
        /// <param name="afterHideCallback"> action to run when the button is pressed</param>
        /// <returns></returns>
        public virtual Task ShowMessage(string message, string title, string buttonText, Action? afterHideCallback) => ShowMessage(message, title, buttonText, null, _ => afterHideCallback?.Invoke());

        /// <summary>
        /// Display a yes/no style question
        /// </summary>
        /// <param name="message"> text body of the message</param>
        /// <param name="title"> title header</param>
        /// <param name="buttonConfirmText"> text to display on the confirm button </param>
        /// <param name="buttonCancelText"> text to display on the cancel button</param>
        /// <param name="afterHideCallback"> action to run when a button is pressed.  Bool is true for the confirmation button, false otherwise</param>
        /// <returns>true if the external user selects the "confirm" option</returns>
        public virtual Task<bool> ShowMessage(string message, string title, string buttonConfirmText, string buttonCancelText, Action<bool>? afterHideCallback) => ShowMessage(new string[]{message}, title, buttonConfirmText, buttonCancelText, afterHideCallback);

        /// <summary>
        /// Display a multiple-line notification.  The dialog will close when any button is pressed 
        /// </summary>
        /// <param name="message"> text body of the message </param>
        /// <param name="title"> title header</param>
        /// <returns></returns>
        public virtual Task ShowMessageBox(IEnumerable<string> message, string title) => ShowMessage(message, title);


        /// <summary>
        /// Display a multiple-line notification.  The dialog will close when any button is pressed.  
        /// </summary>
        /// <param name="message"> text body of the message </param>
        /// <param name="title"> title header</param>
        /// <param name="buttonText"> text to display on the button</param>
        /// <param name="afterHideCallback"> action to run when the button is pressed</param>
        /// <returns></returns>
        public virtual Task ShowError(IEnumerable<string> message, string title, string buttonText, Action? afterHideCallback) => ShowMessage(message, title, buttonText, afterHideCallback);

        /// <summary>
        /// Display a multiple-line yes/no style question
        /// </summary>
        /// <param name="message"> text body of the message</param>
        /// <param name="title"> title header</param>
        /// <param name="buttonRetryText"> text to display on the confirm button </param>
        /// <param name="buttonCancelText"> text to display on the cancel button</param>
        /// <param name="afterHideCallback"> action to run when a button is pressed.  Bool is true for the confirmation button, false otherwise</param>
        /// <returns>true if the external user selects the "confirm" option</returns>
        public virtual Task<bool> ShowErrorWithRetry(IEnumerable<string> message, string title, string buttonRetryText, string buttonCancelText, Action<bool>? afterHideCallback) => ShowMessage(message, title, buttonRetryText, buttonCancelText, afterHideCallback);

        /// <summary>
        /// Display a multiple-line notification.  The dialog will close when any button is pressed 
        /// </summary>
        /// <param name="message"> text body of the message </param>
        /// <param name="title"> title header</param>
        /// <returns></returns>
        public virtual Task ShowMessage(IEnumerable<string> message, string title) => ShowMessage(message, title, "OK", null, _ => { });

        /// <summary>
        /// Display a multiple-line notification.  The dialog will close when any button is pressed.  
        /// </summary>
        /// <param name="message"> text body of the message </param>
        /// <param name="title"> title header</param>
        /// <param name="buttonText"> text to display on the button</param>
        /// <param name="afterHideCallback"> action to run when the button is pressed</param>
        /// <returns></returns>
        public virtual Task ShowMessage(IEnumerable<string> message, string title, string buttonText, Action? afterHideCallback) => ShowMessage(message, title, buttonText, null, _ => afterHideCallback?.Invoke());

        /// <summary>
        /// Display a multiple-line yes/no style question
        /// </summary>
        /// <param name="message"> text body of the message</param>
        /// <param name="title"> title header</param>
        /// <param name="buttonConfirmText"> text to display on the confirm button </param>
        /// <param name="buttonCancelText"> text to display on the cancel button</param>
        /// <param name="afterHideCallback"> action to run when a button is pressed.  Bool is true for the confirmation button, false otherwise</param>
        /// <returns>true if the external user selects the "confirm" option</returns>
        public virtual async Task<bool> ShowMessage(IEnumerable<string> message, string title, string buttonConfirmText, string buttonCancelText, Action<bool>? afterHideCallback)
        {
            // The event starts unset and is set by RequestClose, so the wait below lasts until the
            // dialog closes.
            using var block = new ManualResetEvent(false);
            // Without button labels the options list is empty, and Selection keeps its default
            // false unless something calls MakeSelection.
            using var dialogVm = new DefaultDialogViewModel(buttonConfirmText, buttonCancelText)
            {
                Title = title
            };
            foreach (var line in message)
            {
                dialogVm.Lines.Add(line);
            }
            // Subscribe before showing so a close raised during ShowDialog is not missed.
            dialogVm.RequestClose += (_, _) => { try { block.Set(); } catch (ObjectDisposedException) { } };
            // autoDispose is true here, so the concrete service may close the view on
            // RequestClose.
            await ShowDialog(dialogVm, true);
            // Waiting on a pool thread keeps the caller's thread free while the dialog is open.
            await Task.Run(() =>
            {
                block.WaitOne();
                // The callback runs on the pool thread, not the caller's thread, and gets the same
                // value this method returns.
                afterHideCallback?.Invoke(dialogVm.Selection);
            });
            // Returns true only when the confirm button was chosen.
            return dialogVm.Selection;
        }


        /// <summary>
        /// Show a dialog based on a modal view model. Cleanup on dispose
        /// </summary>
        /// <param name="vm"></param>
        /// <returns></returns>
        public virtual async Task ShowDialog(IModal vm)
        {
            // Disposed when the method ends, which is only after the wait below has returned.
            using var block = new ManualResetEvent(false);
            try
            {
                // If subscribing throws, the event is never set and the wait below does not
                // return.
                vm.RequestClose += (_, _) => { try { block.Set(); } catch (ObjectDisposedException) { } };
            }
            catch (Exception )
            {
                //swallow any errors
            }
            await ShowDialog(vm, false);
            // Completes only once the view model raises RequestClose.
            await Task.Run(() => block.WaitOne());
        }

        /// <summary>
        /// Show the dialog.  Use the view model's RequestClose event to close the dialog.
        /// </summary>
        /// <param name="vm"></param>
        /// <param name="autoDispose"> true if the dialog should close on RequestClose, false otherwise.  </param>
        /// <returns></returns>
        protected abstract Task ShowDialog(IModal vm, bool autoDispose);
    }
}
