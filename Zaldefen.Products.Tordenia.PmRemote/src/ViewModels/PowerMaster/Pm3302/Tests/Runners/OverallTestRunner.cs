/*
 * Runs the overall meter test as a shorter form of the MeterTestRunner chain. After probe
 * connection it goes straight to meter pulse detection, skipping the pretest vector screen, and
 * finishes with OverallTestViewModel. Probe detection uses the provider's overall test
 * reconciliation. Kt is taken from the site's overall-test override rather than the plain manual
 * Kt, after the base has loaded the rest of the settings.
 */
using System;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Threading;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services;
using Zaldefen.Mvvm.Services.Dialog;
using ObveDex.Data;
using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Tests;
using ObveDex.Extensions;
using ObveDex.Model;
using ObveDex.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Extensions;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Supplemental;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Testing.RunSequences;
using Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests.Supplemental;


namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Runners
{
    /// <summary>
    /// Runs the overall meter test.
    /// </summary>
    public class OverallTestRunner
        : MeterTestRunner<OverallTestViewModel>
    {
        #region Public Enumeration

        #endregion

        #region Public Delegates

        #endregion

        #region Private Variables

        #endregion

        #region Public Events

        #endregion

        #region Protected Properties

        #endregion

        #region Public Properties

        #endregion

        #region Services

        #endregion

        #region Commands

        #endregion

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the OverallTestRunner class.
        /// </summary>
        public OverallTestRunner()
            : this(
                Singleton<ResourceLocator>.Instance,
                Singleton<DummyDialogService>.Instance,
                Singleton<DummyPm3302Client>.Instance)
        { }


        #endregion
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="OverallTestRunner" /> class.
        /// </summary>
        /// <param name="vmLocator">The view model locator.</param>
        /// <param name="dialogService">The dialog service.</param>
        /// <param name="meterTestProvider">The meter test provider.</param>
        public OverallTestRunner(
            IViewModelLocator vmLocator,
            IDialogService dialogService,
            I3302MeterTestProvider meterTestProvider)
            : base(vmLocator, dialogService, meterTestProvider)
        {

        } // end constructor OverallTestRunner
        #endregion

        #region Public Methods

        /// <summary>
        /// Runs the test sequence.
        /// </summary>
        /// <returns>The task result.</returns>
        public override async Task RunTestSequence()
        {
            // Same start as the base sequence: the probe connect screen, whose forward event is
            // handled by the override below.
            await ShowProbeConnectScreen();
        }

        /// <summary>
        /// Replaces the base handler, so the pretest vector screen is never shown in this test.
        /// </summary>
        protected override async void ProbeConnectScreen_NavigateForward(object sender, IProbeChannelList e)
        {
            // As in the base runner, events from a screen that is not the focused one are ignored.
            if (!CheckFocus(sender)) { return; }
            // Goes directly to pulse detection, which then leads to the overall test screen
            // through the inherited handlers.
            await ShowMeterPulseDetectScreen();
        }
        protected override Func<IProbeChannelList> GetProbeChannelDetector()
        {
            // Returned as a delegate and not called here; the base runner invokes it when it needs
            // the overall test probe reconciliation.
            return meterTestProvider.ReconcileOverallTestProbes;
        }
        protected override void OnMasterTestRecordChange(OpenMasterTestRecord mtr)
        {
            // The base call sets Kt from ManualKt and loads energy mode, test time and
            // revolutions; only Kt is then replaced, from ManualOverallKt, else the asset's Kt,
            // else 1.8. For example, with ManualKt 2.0, ManualOverallKt null and an asset Kt of
            // 1.2, the base sets 2.0 and this override ends with 1.2.
            base.OnMasterTestRecordChange(mtr);

            // Set some viewmodel properties.
            this.Kt = mtr.SiteVersion.ManualOverallKt ?? mtr.SiteVersion.Meter.Asset?.Kt ?? 1.8;

        }
        #endregion



        #region Protected Methods

        #endregion

    } // end class OverallTestRunner
} // end namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Runners
