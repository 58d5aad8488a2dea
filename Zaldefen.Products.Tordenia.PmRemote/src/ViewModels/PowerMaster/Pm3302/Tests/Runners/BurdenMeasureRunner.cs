/*
 * Runs a burden measurement as two screens. A setup screen gathers per-phase wire lengths, wire
 * diameters and the simultaneous option, and then the subclass builds the test screen.
 * RunTestSequence only shows the setup screen; everything after that happens in the Confirmed and
 * Canceled handlers, which copy the setup values into this runner's fields before the test view
 * model is built. Canceling the test screen returns to setup unless the runner is part of an
 * integrated test, and a failed test can be retried from an error dialog.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Avalonia.Threading;
using CommunityToolkit.Mvvm.Input;
using Zaldefen.Avalonia.Util;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Model;
using ObveDex.Mvvm.Model;
using ObveDex.Data.Entities.Sites;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Models;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.Sounds;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Supplemental;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Testing;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Testing.RunSequences;
using Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Runners
{
    public abstract class BurdenMeasureRunner<T> : TestRunnerViewModel<T> 
        where T : TransformerTestViewModel
    {
        /// <summary>
        /// Nullable so that a phase whose length was entered as zero is stored as having no value.
        /// </summary>
        private readonly ObservablePhaseValueSet<double?> wireLengths = new ObservablePhaseValueSet<double?>();
        public IReadOnlyPhaseValueSet<double?> WireLengths => wireLengths;

        private readonly ObservablePhaseValueSet<double> wireDiameters = new ObservablePhaseValueSet<double>();
        public IReadOnlyPhaseValueSet<double> WireDiameters => wireDiameters;

        private bool runSimultaneous;
        public bool RunSimultaneous
        {
            get { return runSimultaneous; }
            set { SetProperty(ref runSimultaneous, value); }
        }
        
        public BurdenMeasureRunner(IViewModelLocator vmLocator, IDialogService dialogService) : base(vmLocator, dialogService)
        {
        }


        public override Task RunTestSequence()
        {
            // Returns at once; the sequence continues when the setup screen raises Confirmed or
            // Canceled.
            ShowSetupScreen();
            return Task.CompletedTask;
        }

        private void ShowSetupScreen()
        {
            // Each call creates and subscribes a new setup screen, so older screens keep their
            // handlers; the CheckFocus guards in those handlers make events from unfocused screens
            // do nothing.
            var vm = GetSetupScreen();
            vm.Confirmed += SetupScreen_NavigateForward;
            vm.Canceled += SetUpScreen_RaiseNavigateCancel;
            SetFocus(vm);
        }

        protected void SetUpScreen_RaiseNavigateCancel<E>(object obj, E args)
        {
            if (!CheckFocus(obj)) return;
            RaiseNavigateCancel();
        }

        protected override void PassthruRaise_RaiseNavigateCancel<E>(object obj, E args)
        {
            if (!CheckFocus(obj)) return;
            // In an integrated test the cancel is passed on to the base handling; otherwise the
            // user goes back to a fresh setup screen.
            if (IsIntegratedTest)
            {
                base.PassthruRaise_RaiseNavigateCancel(obj, args);
                return;
            }
            ShowSetupScreen();
        }

        private async void SetupScreen_NavigateForward(object sender, EventArgs e)
        {
            if (!CheckFocus(sender))
                return;

            var setup = sender as BurdenMeasureSetupViewModel;
            // A zero means no length was given: for example, lengths 12.5, 0 and 8 are stored as
            // 12.5, null and 8. Diameters are copied as given, zeros included.
            wireLengths.Phase1 = setup.WireLengths.Phase1 != 0 ? setup.WireLengths.Phase1 : null;
            wireLengths.Phase2 = setup.WireLengths.Phase2 != 0 ? setup.WireLengths.Phase2 : null;
            wireLengths.Phase3 = setup.WireLengths.Phase3 != 0 ? setup.WireLengths.Phase3 : null;
            wireDiameters.Copy(setup.WireDiameters);
            RunSimultaneous = setup.DoSimultaneous;
            // The setup values are stored before the test screen is built because GetTestViewModel
            // reads them.
            await ShowBurdenMeasureScreen();
        }

        private async Task ShowBurdenMeasureScreen()
        {
            var test = GetTestViewModel();
            test.SetMasterTestRecord(MasterTestRecord);

            while (true)
            {
                try
                {
                    // The test is started, then focused, and only then awaited, so its screen is
                    // shown while it runs.
                    var task = test.StartTestAsync();
                    SetFocus(test);
                    await task;

                    break;
                }
                catch(Common.Net.SimpleIpc.SipcException)
                {
                    // An SipcException ends the attempt with no error dialog and no retry.
                    break;
                }
                catch (Exception e)
                {
                    Trace.TraceError(e.ToString());
                    // Any other failure is logged and offered a retry: Retry starts the same test
                    // view model again, and Cancel leaves the loop.
                    if (!await dialogService.ShowErrorWithRetry(Strings.Error_TestFailGeneric, Strings.DlgTitle_Error, Strings.Btn_Retry, Strings.Btn_Cancel))
                        break;
                }
            }
        }
        protected abstract BurdenMeasureSetupViewModel GetSetupScreen();

        public static bool IsSiteValidForTest(SiteDescription site)
        {
            // True only when the site and its ServiceDescription are present and
            // IsTransformerRated is true; a null anywhere along the way gives false.
            return site?.ServiceDescription?.IsTransformerRated == true;
        }
    }
}
