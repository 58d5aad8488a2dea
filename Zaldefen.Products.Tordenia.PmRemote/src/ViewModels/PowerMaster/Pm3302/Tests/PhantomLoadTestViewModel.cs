/*
 * Runs a phantom-load test sequence. For each configured test it has the phantom-load provider
 * stabilize the waveform generator, then starts the meter test through the test provider.
 * Registration updates fill both a bindable result row and a database record builder until a final
 * update arrives. SetMasterTestRecord must run first, because every test appends to RecordBuilder.
 * Tests run one after another, or singly through a row's retest command, and the generator is
 * stopped after every run. The record group is built and saved once, on the first navigation away.
 */
using System.Diagnostics;
using Avalonia.Threading;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Data.Entities.Tests.Setups;
using Zaldefen.Avalonia.Util;
using Zaldefen.Common.Threading;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Models;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Messaging.Pm3302.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Services.Sounds;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Testing;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests
{
    public partial class PhantomLoadTestViewModel : TestBaseViewModel
    {
        /// <summary>
        /// One bindable row per test. Besides the copied meter data it holds the label, phases,
        /// status text and progress flags, and it carries its own retest command that calls back
        /// into the view model with its TestIndex.
        /// </summary>
        protected class PhantomLoadTestResult : MeterTestData
        {
            /// <summary>
            /// Kept as the concrete relay command so the view model can call
            /// NotifyCanExecuteChanged on it when the test status changes.
            /// </summary>
            internal readonly CommunityToolkit.Mvvm.Input.IRelayCommand retestCommand;
            private readonly Func<int, Task> retestFunc;
            private string label;
            private ObveDex.Model.PhaseSet phases;
            private string status;
            private double registration;
            private double phaseAdjustedCurrent;
            private bool isStarted;
            private bool isComplete;

            public System.Windows.Input.ICommand RetestCommand => retestCommand;
            public int TestIndex { get; init; }

            public bool IsComplete
            {
                get => isComplete;
                set => SetProperty(ref isComplete, value);
            }

            public bool IsStarted
            {
                get => isStarted;
                set => SetProperty(ref isStarted, value);
            }
            
            public string Label
            {
                get => label;
                set => SetProperty(ref label, value);
            }

            public ObveDex.Model.PhaseSet Phases
            {
                get => phases;
                set => SetProperty(ref phases, value);
            }

            public string Status
            {
                get => status;
                set => SetProperty(ref status, value);
            }

            public double PhaseAdjustedCurrent
            {
                get => phaseAdjustedCurrent;
                set => SetProperty(ref phaseAdjustedCurrent, value);
            }

            /// <summary>
            /// Returns the current that describes the tested phases: ISys for the system, one
            /// phase's magnitude, or the mean of two magnitudes. For example, AC with I1 at 2.0 and
            /// I3 at 3.0 gives 2.5. Any other phase set gives 0.
            /// </summary>
            public double GetPhaseAdjust()
            {
                double factor = 0;
                switch (Phases)
                {
                    case ObveDex.Model.PhaseSet.ABC:
                        return RmsValues.ISys;
                    case ObveDex.Model.PhaseSet.A:
                        return RmsValues.I1.Magnitude;
                    case ObveDex.Model.PhaseSet.B:
                        return RmsValues.I2.Magnitude;
                    case ObveDex.Model.PhaseSet.C:
                        return RmsValues.I3.Magnitude;
                    case ObveDex.Model.PhaseSet.AB:
                        return (RmsValues.I1.Magnitude + RmsValues.I2.Magnitude) / 2;
                    case ObveDex.Model.PhaseSet.AC:
                        return (RmsValues.I1.Magnitude + RmsValues.I3.Magnitude) / 2;
                    case ObveDex.Model.PhaseSet.BC:
                        return (RmsValues.I2.Magnitude + RmsValues.I3.Magnitude) / 2;
                    default: 
                        return factor;
                }
            }

            /// <summary>
            /// canRetest decides when the retest button is enabled, and the view model re-queries
            /// it through NotifyCanExecuteChanged.
            /// </summary>
            public PhantomLoadTestResult(Func<int, Task> retest, Func<bool> canRetest) 
            {
                retestFunc = retest;
                retestCommand = new CommunityToolkit.Mvvm.Input.RelayCommand(Retest, canRetest);
            }

            /// <summary>
            /// async void because RelayCommand takes a synchronous action; the awaited callback
            /// receives this row's TestIndex.
            /// </summary>
            private async void Retest()
            {
                await retestFunc.Invoke(TestIndex);
            }

            /// <summary>
            /// Clears the measured values in the base class and puts the row back to its
            /// not-yet-run state before a new run.
            /// </summary>
            public override void Reset()
            {
                base.Reset();
                Status = "Waiting...";
                IsComplete = false;
                IsStarted = false;
            }
        }

        public ILoadTestSettings TestParameters
        {
            get => testSetup;
            set => SetProperty(ref testSetup, value);
        }

        public PhantomLoadSetup PhantomLoadSetup
        {
            get => phantomLoadSetup;
            set {
                // Only an actual change updates the open record builder's setup and raises
                // OnPhantomLoadSetupChanged; assigning the same instance does nothing.
                if (SetProperty(ref phantomLoadSetup, value))
                {
                    if (RecordBuilder != null) RecordBuilder.Setup = value;
                    OnPhantomLoadSetupChanged();
                }
            }
        }

        public float PhaseAdjustedCurrent { get; set; }

        /// <summary>
        /// Null until SetMasterTestRecord runs, and null again after SaveTest has built it.
        /// </summary>
        protected ObveDex.Data.Entities.Tests.MeterTests.PhantomLoadTestGroup.Builder RecordBuilder { get; private set; }

        /* provide the ability to pass in injected values */
        public PhantomLoadTestViewModel() : this(Singleton<DummyTestDb>.Instance, 
            Singleton<DummyDialogService>.Instance, Singleton<DummyPm3302Client>.Instance, Singleton<DummyPm3302Client>.Instance) { }

        /// <summary>
        /// Bindable list for the view; AddTestResults fills it from testResults.
        /// </summary>
        public global::Avalonia.Collections.AvaloniaList<IMeterTestData> TestResults { get; } = new();
        /// <summary>
        /// Indexed by the zero-based test index that RunTest uses; it stays empty until rows are
        /// assigned.
        /// </summary>
        private PhantomLoadTestResult[] testResults = Array.Empty<PhantomLoadTestResult>();
        private readonly I3302PhantomLoadProvider plProvider;
        private readonly I3302MeterTestProvider testProvider;
        private PhantomLoadSetup phantomLoadSetup;
        private ILoadTestSettings testSetup = new MeterTestSetup();
        
        public PhantomLoadTestViewModel(ObveDex.Data.EfCore.TordeniaDbContext dbCtx, IDialogService dialogProvider, I3302PhantomLoadProvider  plProvider,  I3302MeterTestProvider testProvider) : base(dbCtx, dialogProvider)
        {
            this.plProvider = plProvider;
            this.testProvider = testProvider;
        }

        /// <summary>
        /// Opens a phantom-load group in the master record and attaches the current setup; RunTest
        /// adds each test to this builder.
        /// </summary>
        public override void SetMasterTestRecord(ObveDex.Data.Entities.Tests.OpenMasterTestRecord mtr)
        {
            base.SetMasterTestRecord(mtr);
            RecordBuilder = mtr.AddPhantomLoad();
            RecordBuilder.Setup = PhantomLoadSetup;
        }

        /// <summary>
        /// Runs every configured test in order, from index 0 through Count - 1, and each RunTest
        /// puts the status back to Waiting between tests. On the first failure the remaining tests
        /// are skipped, the error is shown and navigation is cancelled. The generator is stopped in
        /// every case.
        /// </summary>
        protected override async Task RunTestAsync()
        {
            try
            {
                TestStatus = TestStatus.Waiting;
                for (var i = 0; i < PhantomLoadSetup.Tests.Count; i++)
                {
                    await RunTest(i);
                }
                TestStatus = TestStatus.Complete;
            }
            catch (Exception e)
            {
                TestStatus = TestStatus.Error;
                await dialogProvider.ShowError(e.Message, e.GetType().ToString(), "OK");
                RaiseNavigateCancel();
            }
            finally
            {
                await plProvider.StopPhantomLoadAsync();
            }
        }

        /// <summary>
        /// Starts stopping the generator and the base cancel together and saves the record while
        /// both run. It then waits for both and discards any exception they raise, so cancelling
        /// always completes.
        /// </summary>
        protected override async Task RequestNavigateCancel()
        {
            var stopWfg = plProvider.StopPhantomLoadAsync();
            var navigateCancel = base.RequestNavigateCancel();
            SaveTest();
            try {
                await Task.WhenAll(stopWfg, navigateCancel);
            }
            catch {}
        }
        
        /// <summary>
        /// Also puts every result row back to Waiting.
        /// </summary>
        public override void ResetValues()
        {
            base.ResetValues();
            foreach (var test in testResults) test.Reset();
        }

        /// <summary>
        /// Reruns one test from its row's retest command. Unlike RunTestAsync, a failure shows the
        /// error but leaves the screen open, and the status ends as Complete or Error rather than
        /// the earlier value.
        /// </summary>
        public async Task RunIndividualTestAsync(int testIndex)
        {
            try
            {
                var oldStatus = TestStatus;

                TestStatus = TestStatus.InProgress;
                await RunTest(testIndex);
                TestStatus = TestStatus.Complete;
            }
            catch (Exception e)
            {
                TestStatus = TestStatus.Error;
                await dialogProvider.ShowError(e.Message, e.GetType().ToString(), "OK");
            }
            finally
            {
                await plProvider.StopPhantomLoadAsync();
            }
        }

        /// <summary>
        /// Runs one test. The generator stabilizes in the background while the record is filled;
        /// then the meter test is started and this method waits for the test provider's final
        /// update. testIndex is zero-based but setup entries are numbered from 1, so index 0 uses
        /// the entry with TestIndex 1.
        /// </summary>
        private async Task RunTest(int testIndex)
        {
            var oldStatus = TestStatus;
            TestStatus = TestStatus.InProgress;
            // Started but not awaited yet, so preparing the record overlaps generator
            // stabilization.
            var wfgTask = StabilizeWfg(testIndex);
            var testSetup = PhantomLoadSetup.Tests.First(x => x.TestIndex == testIndex + 1);
            // Signalled by the update handler on the final update and disposed when RunTest
            // returns.
            using var testWaitHandle = new ManualResetEvent(false);

            var record = new PhantomLoadTest.Builder();
            // The record is added to the group before it is filled; its fields are set here and
            // later by each update.
            RecordBuilder.Tests.Add(record);
            record.TestIndex   = testIndex;
            record.Label       = testSetup.Label;
            record.Phases      = testSetup.Phases;
            record.DriveVoltage = testSetup.Voltage;
            record.DriveCurrent = testSetup.Current;
            record.DrivePowerFactor = testSetup.PowerFactor;
            record.DrivePfLead = testSetup.PfLead;
            record.DriveRotation = testSetup.Rotation;
            record.DriveDeliver = testSetup.Deliver;
            record.Kt          = TestParameters.Kt;
            record.EnergyMode  = testSetup.EnergyMode;
            // Measurement modes are read from the current application settings at test time and
            // stored with the record.
            record.VMode = Settings.Default.MeasureModeV;
            record.IMode = Settings.Default.MeasureModeI;
            record.PFMode = Settings.Default.MeasureModePF;
            record.WattMode = Settings.Default.MeasureModeP;
            record.VaMode = Settings.Default.MeasureModeS;
            record.VarMode = Settings.Default.MeasureModeQ;
            record.VarSysMode = Settings.Default.MeasureModeQsys;
            record.TestTime    = testSetup.Time;
            record.PulsesExpected = testSetup.Pulses;
            record.UseInternalPulser = TestParameters.UseInternalPulser;

            var currentTest = testResults[testIndex];
            currentTest.Reset();

            // Handles every registration update. It copies the data into the row and computes
            // percent registration from the energy mode, received pulses and Kt, using 1.0 when
            // there are no test parameters. It then copies the data into the record. A final
            // update stamps the finish time, releases the wait and marks the row complete.
            void TestProvider_MeterDataUpdate(object src, RegistrationDataUpdateMessage msg)
            {
                var data = msg.Content;
                currentTest.Copy(data);
                var reg = IRegistrationDataExtenstions.GetRegistration(record.EnergyMode, data, (int)data.PulsesRecieved, TestParameters?.Kt ?? 1.0);
                currentTest.Registration = reg.PercentRegistration;
                currentTest.PulsesExpected = reg.PulsesExpected;
                currentTest.PhaseAdjustedCurrent = currentTest.GetPhaseAdjust();
                data.CopyToRecord<PhantomLoadTest, PhantomLoadTest.Builder>(record);

                if (msg.IsFinal) {
                    record.Finished = DateTimeOffset.Now;
                    testWaitHandle.Set();
                    currentTest.Status = "Complete";
                    currentTest.IsComplete = true;
                }
                
                // The beep plays on every update while audio feedback is on, including the final
                // one.
                if (Settings.Default.AudioFeedbackEnabled)
                {
                    ResourceLocator.SoundManager.PlaySound(SoundType.Pulse_Beep);
                }
            }

            try {
                // Subscribed before the generator is awaited, so no update after the start request
                // can be missed.
                testProvider.MeterDataUpdate += TestProvider_MeterDataUpdate;
                // A stabilization failure rethrows here, so the meter test is never started.
                await wfgTask;
                currentTest.IsStarted = true;
                await testProvider.StartPhantomLoadTestAsync(PhantomLoadSetup, testIndex);
                await testWaitHandle.WaitOneAsync();
                
                // Only reached after the final update; restores the status captured on entry.
                TestStatus = oldStatus;
            }
            finally {
                // Always unsubscribes, so a later test's updates never reach this test's row and
                // record.
                testProvider.MeterDataUpdate -= TestProvider_MeterDataUpdate;
            }
        }

        protected override void OnTestStatusChanged(TestStatus status)
        {
            base.OnTestStatusChanged(status);
            // Marshals onto the UI thread and makes every row's retest button re-query canRetest,
            // so enablement follows the new status.
            if (testResults != null)  ThreadingUtils.SafeInvoke(Dispatcher.UIThread, () =>
            {
                foreach (var test in testResults) test.retestCommand.NotifyCanExecuteChanged();
            });
        }

        /// <summary>
        /// Drives the generator through stabilization for one test and shows its progress messages
        /// in that test's row status. After RunPhantomLoadAsync completes, the test provider's data
        /// poll is stopped and the row reads In Progress. On failure the row reads ERROR and the
        /// exception is rethrown to RunTest.
        /// </summary>
        private async Task StabilizeWfg(int testIndex)
        {
            void WfgStatusUpdate_WfgStatusUpdate(object src, WfgStabilizationUpdate msg) => testResults[testIndex].Status = msg.Status;

            try
            {
                plProvider.WfgStatusUpdate +=
                    WfgStatusUpdate_WfgStatusUpdate;

                await plProvider.RunPhantomLoadAsync(PhantomLoadSetup, testIndex);
                testProvider.StopDataPoll();

                testResults[testIndex].Status = "In Progress";
            }
            catch (Exception)
            {
                testResults[testIndex].Status = "ERROR";
                throw;
            }
            finally
            {
                // remove handler after test start or in exception case
                plProvider.WfgStatusUpdate -= WfgStatusUpdate_WfgStatusUpdate;
            }
        }

        /// <summary>
        /// Saves before handing navigation to the base class.
        /// </summary>
        protected override Task RequestNavigateForward()
        {
            SaveTest();
            return base.RequestNavigateForward();
        }

        protected override Task RequestNavigateBackwards()
        {
            SaveTest();
            return base.RequestNavigateBackwards();
        }

        /// <summary>
        /// Builds and saves the group at most once: the builder is cleared after building, so later
        /// calls from other navigation paths do nothing.
        /// </summary>
        private void SaveTest()
        {
            if (RecordBuilder != null)
            {
                RecordBuilder.Build();
                RecordBuilder = null;
                dbCtx.SaveChanges();
            }
        }

        /// <summary>
        /// Stops the generator synchronously on disposal; a failure is only traced, so disposal
        /// still completes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            try {  plProvider?.StopPhantomLoad(); }
            catch (Exception e) { Trace.TraceError(e.Message); }
        }

        /// <summary>
        /// Appends every result row to the bindable list without clearing entries already there.
        /// </summary>
        private void AddTestResults()
        {
            foreach (var test in testResults) TestResults.Add(test);
        }
    }
}
