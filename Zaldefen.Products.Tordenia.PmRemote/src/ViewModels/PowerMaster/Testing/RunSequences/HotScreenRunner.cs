/*
 * Runs the live-data test sequence. It first shows the probe-connect screen, backed by the
 * provider's hot-screen probe detector. When the operator confirms, it turns the detected channels
 * into four phase sets and starts the live-data test screen with them. Events from child screens
 * act only if their sender currently has focus. A failed start offers the same retry dialog as the
 * test screens, except that a SipcException ends the attempt silently.
 */
using System;
using System.Threading.Tasks;
using Zaldefen.Common.Net.SimpleIpc;
using Zaldefen.Mvvm.Services;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests;
using ObveDex.Model;
using System.Diagnostics;
using Strings = Zaldefen.Products.Tordenia.PmRemote.Properties.Strings;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Testing.RunSequences
{
    public class HotScreenRunner : TestRunnerViewModel<LiveDataViewModel>
    {
        private readonly I3302MeterTestProvider meterTestProvider;

        /// <summary>
        /// Each set holds the phases (A, B, C) that reported a detected probe for one channel
        /// group. All four sets are rebuilt on every confirmation.
        /// </summary>
        public PhaseSet PvProbes { get; private set; }
        public PhaseSet PiProbes { get; private set; }
        public PhaseSet SvProbes { get; private set; }
        public PhaseSet SiProbes { get; private set; }

        public HotScreenRunner(IViewModelLocator vmLocator, IDialogService dialogService, I3302MeterTestProvider meterTestProvider)
            : base(vmLocator, dialogService)
            => this.meterTestProvider = meterTestProvider;

        public override async Task RunTestSequence()
        {
            await ShowProbeConnectScreen();
        }

        /// <summary>
        /// The event source does not await this async void handler. It returns without effect if
        /// the sender no longer has focus.
        /// </summary>
        protected override async void ProbeConnectScreen_NavigateForward(object sender, IProbeChannelList e)
        {
            if (CheckFocus(sender))
            {
                // Everything is cleared first so that a rescan which loses a probe drops its bit.
                // For example, if only Pva and Pvc report Detected, PvProbes ends as A | C.
                PvProbes = default;
                PiProbes = default;
                SvProbes = default;
                SiProbes = default;

                if (e.PvaStatus.Detected) PvProbes |= PhaseSet.A;
                if (e.PvbStatus.Detected) PvProbes |= PhaseSet.B;
                if (e.PvcStatus.Detected) PvProbes |= PhaseSet.C;

                if (e.PiaStatus.Detected) PiProbes |= PhaseSet.A;
                if (e.PibStatus.Detected) PiProbes |= PhaseSet.B;
                if (e.PicStatus.Detected) PiProbes |= PhaseSet.C;

                if (e.SvaStatus.Detected) SvProbes |= PhaseSet.A;
                if (e.SvbStatus.Detected) SvProbes |= PhaseSet.B;
                if (e.SvcStatus.Detected) SvProbes |= PhaseSet.C;

                if (e.SiaStatus.Detected) SiProbes |= PhaseSet.A;
                if (e.SibStatus.Detected) SiProbes |= PhaseSet.B;
                if (e.SicStatus.Detected) SiProbes |= PhaseSet.C;

                await ShowMeterTestScreen();
            }
        }

        protected override void PassthruRaise_RaiseNavigateCancel<E>(object obj, E args)
        {
            if (CheckFocus(obj))
                RaiseNavigateCancel();
        }

        protected override Func<IProbeChannelList> GetProbeChannelDetector()
            => meterTestProvider.GetHotscreenProbes;

        protected virtual async Task ShowMeterTestScreen()
        {
            var test = GetTestViewModel();
            // The argument order puts both voltage sets before both current sets: Pv, Sv, Pi, Si.
            test.SetOptions(PvProbes, SvProbes, PiProbes, SiProbes);
            test.SetMasterTestRecord(MasterTestRecord);

            for (; ; )
            {
                try
                {
                    // The task is taken before focus moves, so the test screen is shown while its
                    // start is still running. Focus is set again on every retry.
                    var rt = test.StartTestAsync();
                    SetFocus(test);
                    await rt;
                    break;
                }
                catch (SipcException)
                {
                    break;
                }
                catch (Exception ex)
                {
                    Trace.TraceError(ex.ToString());
                    // The retry dialog is shown only for failures other than SipcException.
                    // Choosing Cancel leaves the test screen focused with the status its run left
                    // behind.
                    var cont = await dialogService.ShowErrorWithRetry(Strings.Error_TestFailGeneric, Strings.DlgTitle_Error, Strings.Btn_Retry, Strings.Btn_Cancel);
                    if (!cont)
                        break;
                }
            }
        }
    }
}
