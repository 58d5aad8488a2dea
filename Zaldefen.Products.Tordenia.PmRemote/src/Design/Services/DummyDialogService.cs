/*
 * A dialog service that shows nothing: ShowDialog completes at once, so awaiting callers continue
 * with their view models unchanged.
 */
using Zaldefen.Mvvm.Services.Dialog;

namespace Zaldefen.Products.Tordenia.PmRemote.Design.Services
{
    internal class DummyDialogService : DialogServiceBase
    {
        protected override Task ShowDialog(IModal vm, bool autoDispose)
        {
            return Task.CompletedTask;
        }
    }
}
