/*
 * Shows live meter readings before testing. RunTestAsync subscribes to the test provider's
 * registration updates and starts the hot screen for the SV and SI power sets, and each update
 * refreshes the displayed values. Forward and cancel navigation both unsubscribe first, so no
 * update arrives after leaving. They then start stopping the hot screen, navigate at once, and
 * only afterwards await the stop.
 */
using Zaldefen.Avalonia.Design;
using Zaldefen.Avalonia.Util;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm;
using Zaldefen.Mvvm.Services.Dialog;
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities.Tests.MeterTests;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Models;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Messaging.Pm3302.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests
{
    public class PretestVectorViewModel : MeterTestViewModel
    {
        private readonly I3302MeterTestProvider meterTestProvider;

        /// <summary>
        /// Uses dummy singletons for the database, dialogs and meter client, and calls
        /// EnsureDesignMode.
        /// </summary>
        public PretestVectorViewModel() : this(Singleton<DummyTestDb>.Instance, Singleton<DummyDialogService>.Instance, Singleton<DummyPm3302Client>.Instance)
        {
            this.EnsureDesignMode();
        }

        public PretestVectorViewModel(TordeniaDbContext dbCtx, IDialogService dialogProvider, I3302MeterTestProvider meterTestProvider) : base(dbCtx, dialogProvider)
        {
            this.meterTestProvider = meterTestProvider;
        }

        protected override async Task RequestNavigateForward()
        {
            meterTestProvider.MeterDataUpdate -= MeterTestProvider_MeterDataUpdate;
            var stopTask = meterTestProvider.StopHotScreenAsync();
            RaiseNavigateForward();
            await stopTask;
        }

        protected override async Task RequestNavigateCancel()
        {
            meterTestProvider.MeterDataUpdate -= MeterTestProvider_MeterDataUpdate;
            var stopTask = meterTestProvider.StopHotScreenAsync();
            RaiseNavigateCancel();
            await stopTask;
        }

        /// <summary>
        /// Both navigation directions are always allowed, even while readings are running.
        /// </summary>
        protected override bool CanNavigateForward() => true;

        protected override bool CanNavigateCancel() => true;

        protected override async Task RunTestAsync()
        {
            meterTestProvider.MeterDataUpdate += MeterTestProvider_MeterDataUpdate;
            await meterTestProvider.StartHotScreenAsync(PowerSet.SV, PowerSet.SI);
        }

        /// <summary>
        /// Passes each update's content to the base class to refresh the shown registration values.
        /// </summary>
        void MeterTestProvider_MeterDataUpdate(object sender, RegistrationDataUpdateMessage e)
        {
            UpdateRegistrationValues(e.Content);
        }
    }
}
