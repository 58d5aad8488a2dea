/*
 * Shared base for the meter tests: it holds the load test settings exposed through
 * ILoadTestSettings and drives the screens in a fixed chain. RunTestSequence opens the probe
 * connect screen. After CheckFocus confirms that an event came from the focused screen, each
 * screen's NavigateForward handler opens the next one: pretest vectors, then meter pulse
 * detection, then the test view model from GetTestViewModel. The pretest and pulse screens run
 * inside retry loops that offer a retry dialog on failure, and their navigation handlers are
 * dropped only when the screen never started. OnMasterTestRecordChange loads Kt and part of
 * the settings from the site setup, and GetTestViewModel hands the runner itself to the test as
 * its parameters.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Avalonia.Controls;
using Zaldefen.Common.Net.SimpleIpc;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services;
using Zaldefen.Mvvm.Services.Dialog;
using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.Setups;
using ObveDex.Model;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.PowerMaster;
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
    public abstract partial class MeterTestRunner<T>
        : TestRunnerViewModel<T>, ILoadTestSettings
        where T : MeterTestViewModel

    {
        #region Protected readonly Variables

        /// <summary>
        /// Supplied by the constructor; subclasses use it to choose which probe reconciliation
        /// method to return.
        /// </summary>
        protected readonly I3302MeterTestProvider meterTestProvider;

        #endregion

        #region Public Enumeration

        #endregion

        #region Public Delegates

        #endregion

        #region Private Variables

        Double kt;
        EnergyMode energyTestMode;
        int ctWraps = 1;
        bool useInternalPulser = false;
        /// <summary>
        /// 60 * 20 seconds is 1200 seconds, or 20 minutes, until a site setup overwrites it.
        /// </summary>
        TimeSpan testTime = TimeSpan.FromSeconds(60 * 20);
        /// <summary>
        /// Default revolution count, replaced from the site setup in OnMasterTestRecordChange.
        /// </summary>
        int testRevs = 5;
        /// <summary>
        /// 60 * 12 seconds is 720 seconds, or 12 minutes. It is not read from the site setup, so it
        /// keeps this value unless it is set or copied in CopyTestSettings.
        /// </summary>
        TimeSpan demandTestTime = TimeSpan.FromSeconds(60 * 12);
        /// <summary>
        /// Like demandTestTime, this changes only through its setter or CopyTestSettings.
        /// </summary>
        Boolean doDemandTest = true;
        bool syncToTimeClock = false;
        MeterVersion meter;
        double testTimeSecs = 0;
         #endregion

        #region Public Events

        #endregion

        #region Protected Properties

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the value of kt.
        /// </summary>
        public Double Kt
        {
            // Filled in OnMasterTestRecordChange; CopyTestSettings does not copy it.
            get => kt;
            set => SetProperty(ref kt, value);
        }

        /// <summary>
        /// Gets the value of energy test mode.
        /// </summary>
        public EnergyMode EnergyTestMode
        {
            get => energyTestMode;
            set => SetProperty(ref energyTestMode, value);
        }

        /// <summary>
        /// Gets the value of ct wraps.
        /// </summary>
        public Int32 CtWraps
        {
            get => ctWraps;
            set => SetProperty(ref ctWraps, value);
        }

        /// <summary>
        /// Gets the value of use internal pulser.
        /// </summary>
        public Boolean UseInternalPulser
        {
            get => useInternalPulser;
            set => SetProperty(ref useInternalPulser, value);
        }

        /// <summary>
        /// Gets the value of test time.
        /// </summary>
        public TimeSpan TestTime
        {
            get => testTime;
            set => SetProperty(ref testTime, value);
        }

        /// <summary>
        /// Gets the value of test revs.
        /// </summary>
        public Int32 TestRevs
        {
            get => testRevs;
            set => SetProperty(ref testRevs, value);
        }

        /// <summary>
        /// Gets the value of demand test time.
        /// </summary>
        public TimeSpan DemandTestTime
        {
            get => demandTestTime;
            set => SetProperty(ref demandTestTime, value);
        }

        /// <summary>
        /// Gets the value of do demand test.
        /// </summary>
        public Boolean DoDemandTest
        {
            get => doDemandTest;
            set => SetProperty(ref doDemandTest, value);
        }

        /// <summary>
        /// Gets the value of sync to time clock.
        /// </summary>
        public Boolean SyncToTimeClock
        {
            get => syncToTimeClock;
            set => SetProperty(ref syncToTimeClock, value);
        }



        #endregion

        #region Services

        #endregion

        #region Commands

        #endregion

        #region Public Collections

        /// <summary>
        /// Gets the energy mode selector.
        /// </summary>
        public global::Avalonia.Collections.AvaloniaList<EnergyMode> EnergyModeSelector { get; } = [
            EnergyMode.Metrology,
            EnergyMode.Californian,
        ];

        #endregion

        #region Public Callback Methods

        /// <summary>
        /// Handles the change energy mode event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        public void ChangeEnergyMode(object sender, EnergyMode e)
        {
            // Has the EventHandler<EnergyMode> shape, so it can be attached directly to an event
            // carrying the chosen mode; the sender is ignored.
            this.EnergyTestMode = e;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Runs the test sequence.
        /// </summary>
        /// <returns>The task result.</returns>
        public override async Task RunTestSequence()
        {
            // Only starts the chain; every later screen is opened from a NavigateForward handler
            // rather than awaited here.
            await ShowProbeConnectScreen();
        } // end method RunTestSequence
        #endregion

        #region Protected Methods

        protected override async void ProbeConnectScreen_NavigateForward(Object sender, IProbeChannelList e)
        {
            // CheckFocus decides whether the sender is the current screen; if it is not, the event
            // is ignored and the sequence does not advance.
            if (!CheckFocus(sender)) { return; }
            await ShowPretestVectorScreen();
        }

        /// <summary>
        /// Shows the pretest vector screen.
        /// </summary>
        /// <returns>The task result.</returns>
        protected virtual async Task ShowPretestVectorScreen()
        {
            var vm = this.vmLocator.ResolveViewModel<PretestVectorViewModel>();
            vm.NavigateForward += PretestVectorScreen_NavigateForward;
            vm.NavigateCancel += PassthruRaise_RaiseNavigateCancel;
            // The pretest screen gets the runner's master test record before its test starts.
            vm.SetMasterTestRecord(this.MasterTestRecord);
            var started = false;
            try
            {
                while (true)
                {
                    try
                    {
                        // The task is taken before SetFocus, so the screen is started and then
                        // focused while its work is still pending; awaiting afterwards lets a
                        // failure reach the catch blocks below.
                        var startTask = vm.StartTestAsync();
                        SetFocus(vm);
                        await startTask;
                        // A successful start leaves the loop after one pass.
                        started = true;
                        break;
                    }
                    catch (SipcException)
                    {
                        // An SipcException ends the loop at once, with no retry dialog.
                        break;
                    }
                    catch (Exception ex)
                    {
                        Trace.TraceError(ex.ToString());
                        // Any other failure is traced and shown with Retry and Cancel. A true
                        // result (Retry) starts the same view model again; anything else stops
                        // trying.
                        bool cancel = !(await dialogService.ShowErrorWithRetry(
                            Strings.Error_TestFailGeneric,
                            Strings.DlgTitle_Error,
                            Strings.Btn_Retry,
                            Strings.Btn_Cancel));

                        if (cancel)
                        {
                            break;
                        }
                    }
                }
            }
            finally
            {
                // A started screen keeps its handlers, since the operator moves on from it later;
                // a screen that never started is let go.
                if (!started)
                {
                    vm.NavigateForward -= PretestVectorScreen_NavigateForward;
                    vm.NavigateCancel -= PassthruRaise_RaiseNavigateCancel;
                }
            }
        } // end method

        protected virtual async void PretestVectorScreen_NavigateForward(object sender, EventArgs e)
        {
            if (!CheckFocus(sender)) { return; }
            await ShowMeterPulseDetectScreen();
        }

        /// <summary>
        /// Shows the the meter pulse detect screen.
        /// </summary>
        /// <returns>The task result.</returns>
        protected virtual async Task ShowMeterPulseDetectScreen()
        {
            // Follows the same retry pattern as ShowPretestVectorScreen, but this screen is not
            // given a master test record.
            var vm = vmLocator.ResolveViewModel<Pm3302.Tests.Supplemental.MeterPulseDetectViewModel>();
            vm.NavigateForward += MeterPulseDetectScreen_NavigateForward;
            vm.NavigateCancel += PassthruRaise_RaiseNavigateCancel;
            var started = false;
            try
            {
                while (true)
                {
                    try
                    {
                        // The pulse detection is started before focus moves, as on the pretest
                        // screen.
                        var startTask = vm.StartPulseDetectAsync();
                        SetFocus(vm);
                        await startTask;
                        started = true;
                        break;
                    }
                    catch (SipcException)
                    {
                        // As on the pretest screen, an SipcException exits without a dialog.
                        break;
                    }
                    catch (Exception ex)
                    {
                        Trace.TraceError(ex.ToString());
                        bool cancel = !(await dialogService.ShowErrorWithRetry(
                            Strings.Error_TestFailGeneric,
                            Strings.DlgTitle_Error,
                            Strings.Btn_Retry,
                            Strings.Btn_Cancel));

                        if (cancel)
                        {
                            break;
                        }
                    }
                }
            }
            finally
            {
                // As on the pretest screen: only a screen that never started is let go.
                if (!started)
                {
                    vm.NavigateForward -= MeterPulseDetectScreen_NavigateForward;
                    vm.NavigateCancel -= PassthruRaise_RaiseNavigateCancel;
                }
            }
        } // end method

        protected virtual async void MeterPulseDetectScreen_NavigateForward(object sender, EventArgs e)
        {
            if (!CheckFocus(sender)) { return; }
            await ShowMeterTestScreen();
        }

        protected virtual async Task ShowMeterTestScreen()
        {
            // Built by the overridable GetTestViewModel, so subclasses can add their own settings;
            // no navigation handlers are attached to this last screen.
            var vm = GetTestViewModel();
            try
            {
                var beginTest = vm.StartTestAsync();
                SetFocus(vm);
                await beginTest;
            }
            catch (Exception ex)
            {
                // Failures of the final test are only traced; unlike the earlier screens, there is
                // no retry dialog.
                Trace.TraceError(ex.ToString());
            }
        } // end method ShowMeterTestScreen
        /// <summary>
        /// Gets the test view model.
        /// </summary>
        /// <returns>The result of get test view model.</returns>
        protected override T GetTestViewModel()
        {
            var vm = base.GetTestViewModel();
            // The runner itself becomes the parameter source, so the test reads the current values
            // of these properties rather than a snapshot.
            vm.TestParameters = this;

            return vm;
        } // end method GetTestViewModel

        /// <summary>
        /// Copies the test settings.
        /// </summary>
        /// <param name="other">The other.</param>
        public void CopyTestSettings(ILoadTestSettings other)
        {
            // Copies eight settings from another settings holder; Kt is not part of the copy and
            // keeps its own value.
            this.EnergyTestMode = other.EnergyTestMode;
            this.CtWraps = other.CtWraps;
            this.UseInternalPulser = other.UseInternalPulser;
            this.TestTime = other.TestTime;
            this.TestRevs = other.TestRevs;
            this.DemandTestTime = other.DemandTestTime;
            this.DoDemandTest = other.DoDemandTest;
            this.SyncToTimeClock = other.SyncToTimeClock;
        }

        /// <summary>
        /// Handles the on master test record change event.
        /// </summary>
        /// <param name="mtr">The mtr.</param>
        protected override void OnMasterTestRecordChange(OpenMasterTestRecord mtr)
        {
            // The base handler runs first. Kt then comes from the site's ManualKt, else the meter
            // asset's Kt, else 1.8. With no manual value and no asset it is 1.8; with ManualKt 2.0
            // it is 2.0 whatever the asset holds.
            base.OnMasterTestRecordChange(mtr);

            // Set some viewmodel properties.
            Kt = mtr.SiteVersion.ManualKt ?? mtr.SiteVersion.Meter.Asset?.Kt ?? 1.8;

            IntegratedSiteTestSetup setup = mtr.Site.Setup;

            // Only energy mode, test time and revolutions come from the setup. CtWraps,
            // UseInternalPulser, DemandTestTime, DoDemandTest and SyncToTimeClock keep the values
            // they held before.
            this.EnergyTestMode = setup.EnergyTestMode;
            this.TestTime = setup.TestTime;
            this.TestRevs = setup.TestRevs;
        } // end method OnMasterTestRecordChange
        #endregion

    } // end class MeterTestRunner
} // end namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Runners
