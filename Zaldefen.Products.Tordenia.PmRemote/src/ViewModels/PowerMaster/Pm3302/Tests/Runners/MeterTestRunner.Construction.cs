/*
 * The other half of MeterTestRunner: its constructor, which keeps the meter test provider the
 * screens of the chain are started through.
 */
using Zaldefen.Mvvm.Services;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Runners
{
    public abstract partial class MeterTestRunner<T>
    {
        protected MeterTestRunner(IViewModelLocator vmLocator, IDialogService dialogService, I3302MeterTestProvider meterTestProvider)
            : base(vmLocator, dialogService)
        {
            this.meterTestProvider = meterTestProvider;
        }
    }
}
