/*
 * Runs a calibration-verification test through the 3302 test provider, using a Kt constant, a time
 * and an energy mode chosen by the operator. Start goes through the inherited retry path to
 * RunTestAsync. That method subscribes to the provider's data updates, asks the device to start,
 * and then waits on a reset event until an update flagged final arrives. Stop shows a temporary
 * status dialog while the provider is told to stop. The parameterless constructor wires in dummy
 * services.
 */
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.EfCore;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Models;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Messaging.Pm3302.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302
{
    public class CalibrationVerificationViewModel : MeterTestViewModel
    {
        private readonly I3302MeterTestProvider calCtrl;

        private readonly IRelayCommand startTestCommand;

        /// <summary>
        /// Kt and Time are initial values shown to the operator and are passed unchanged to the
        /// start call.
        /// </summary>
        private double kt = 1.9;

        private int time = 30;



        public ICommand StartTestCommand => startTestCommand;



        public int Time
        {
            get => time;
            set => SetProperty(ref time, value);
        }

        public double Kt
        {
            get => kt;
            set => SetProperty(ref kt, value);
        }

        /// <summary>
        /// Each entry pairs a label with the integer sent to the provider; the selected entry's
        /// Value is passed as-is.
        /// </summary>
        public KeyValueSelectViewModel<string, int> EnergyMode { get; }
            = new KeyValueSelectViewModel<string, int>(
                new KeyValuePair<string, int>("Wh", 2),
                new KeyValuePair<string, int>("VAh", 1),
                new KeyValuePair<string, int>("VARh", 0));

        /// <summary>
        /// Uses singleton dummy database, dialog and client instances, so the view model can be
        /// built with no arguments.
        /// </summary>
        public CalibrationVerificationViewModel() : this(
            Singleton<DummyTestDb>.Instance,
            Singleton<DummyDialogService>.Instance,
            Singleton<DummyPm3302Client>.Instance)
        { }

        public CalibrationVerificationViewModel(
            TordeniaDbContext dbCtx,
            IDialogService dialogProvider,
            I3302MeterTestProvider calController) : base(dbCtx, dialogProvider)
        {
            calCtrl = calController;

            // Determines whether or not 'Start Test' is enabled.
            startTestCommand = new AsyncRelayCommand(
                // inherited from base... handles internal error handling.
                execute: RedoTestAsync,

                // Return true so long as we are not currently in the test mode.
                canExecute: () => TestStatus != TestStatus.InProgress
            );

            // Force a refresh of this command's CanExecute when TestStatus Changes.
            RegistercommandForRefreshOnTestStatusChange(startTestCommand);
        }



        protected override async Task RunTestAsync()
        {
            ResetValues();
            TestStatus = TestStatus.InProgress;

            // Declared with using, so it is disposed when the method exits, after the finally
            // block has removed the handler.
            using var testWaitHandle = new ManualResetEvent(false);

            // Runs on whichever thread the provider raises updates on. Every update refreshes the
            // displayed values, but only one flagged final releases the wait.
            void test_stateAndResult_OnEventHandler(object src, RegistrationDataUpdateMessage msg)
            {
                UpdateRegistrationValues(msg.Content);

                // Set the test status to complete when the final result is received.
                if (msg.IsFinal)
                    testWaitHandle.Set();
            }

            // The handler is subscribed before the start call, so updates sent while the test is
            // starting are received. The wait on the reset event blocks a pool thread rather than
            // the caller, and it returns only after a final update.
            try
            {
                // Monitor the test  results as they arrive.
                calCtrl.MeterDataUpdate += test_stateAndResult_OnEventHandler;

                // Execute the test.
                await calCtrl.StartCalibrationVerificationAsync(Kt, Time, EnergyMode.Selection.Value);

                // Wait for the final result, then set the status as completed.
                await Task.Run(testWaitHandle.WaitOne);

                TestStatus = TestStatus.Complete;
            }
            catch (Exception ex)
            {
                Trace.TraceError($"{ex.GetType()}:  {ex.Message}");
                // The status is set to Error before rethrowing, so Redo is enabled while the
                // inherited loop shows its retry dialog.
                TestStatus = TestStatus.Error;
                throw;
            }
            finally
            {
                // Always unsubscribes, whether the run completed or failed, so a later run does
                // not receive updates in this run's handler.
                calCtrl.MeterDataUpdate -= test_stateAndResult_OnEventHandler;
            }
        }


        protected override async Task DoExitAsync()
        {
            // Acts only while InProgress. Waiting disables further stop requests but is left in
            // place here; Complete is set only by RunTestAsync, once a final update arrives.
            if (CanExitTest())
            {
                using (dialogProvider.ShowTemporaryDialog(Strings.Status_HotScreenStop, string.Empty))
                {
                    TestStatus = TestStatus.Waiting;
                    await calCtrl.StopCalibrationVerificationAsync();
                }
            }
        }


        /// <summary>
        /// Replaces the base rule: forward is allowed in any status except InProgress, without the
        /// base navigation check.
        /// </summary>
        protected override bool CanNavigateForward()
            => TestStatus != TestStatus.InProgress;
    }
}
