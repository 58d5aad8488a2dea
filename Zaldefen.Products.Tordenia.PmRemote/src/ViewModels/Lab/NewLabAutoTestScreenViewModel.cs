/*
 * Runs an automated meter test on the lab bench and saves its results. The constructor opens a
 * serial server to the test machine and builds the waveform and test-machine providers on it.
 * InitTests makes one waiting result row per test in the selected phantom load setup and starts
 * the run in the background. A LabMeterTestStateMachine then fills those shared rows as it works.
 * SaveData turns the rows into component test entities and stores them under one master record in
 * a database transaction. Dispose stops the machine, waits for its task and closes the serial
 * server on a background task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics.CodeAnalysis;

using Zaldefen.Common.IO;
using Zaldefen.Common.StateMachine;
using Zaldefen.Common;
using Zaldefen.Common.Util;
using Zaldefen.Avalonia.Util;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;
using Zaldefen.Products.Tordenia.PmRemote.Models;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Lab;
using Zaldefen.Products.Tordenia.PmRemote.Lab.MeterTest.StateMachine;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services.Lab;
using Avalonia.Collections;

using ObveDex.Data.Common;
using ObveDex.Data.Entities.Componants;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Sites.Services;
using ObveDex.Data.Entities.Tests.Setups;
using ObveDex.Data.EfCore;
using ObveDex.Model;
using Tordenia.Zera;
using Tordenia.Comm;
using Tordenia.Comm.Serial;
using System.IO.Ports;
using Microsoft.EntityFrameworkCore.Storage;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Testing;
using Zaldefen.Mvvm.ViewModel;


namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Lab
{
    /// <summary>
    /// Compares service types by their string representation.
    /// </summary>
    public class ServiceTypeComparer : IEqualityComparer<ServiceType>
    {
        /// <summary>
        /// Two service types count as equal when their text forms match, so values that print the
        /// same are treated as one.
        /// </summary>
        public bool Equals(ServiceType x, ServiceType y)
            => x.ToString() == y.ToString();

        public int GetHashCode([DisallowNull] ServiceType obj)
            => obj.ToString().GetHashCode();
    }

    public class NewLabAutoTestScreenViewModel : TestBaseViewModel
    {
        private const int READ_WAIT_TIME_MS = 1000;
        private const int TEST_FINISHED_STATUS_CODE = 3;
        private const int MT707_BAUD_RATE = 9600;
        private const int DATA_BITS = 8;
        private bool _canNavOut;
        private PhantomLoadSetup _phantomLoadSetup;
        private Meter _selectedMeter;
        /// <summary>
        /// Replaced by every RunTestAsync call; AdaptPLTests and Dispose read whichever machine was
        /// created last.
        /// </summary>
        public LabMeterTestStateMachine StateMachine { get; set; }

        public PhantomLoadSetup PhantomLoadSetup
        {
            get => _phantomLoadSetup;
            set => SetProperty(ref _phantomLoadSetup, value);
        }

        public Meter SelectedMeter
        {
            get => _selectedMeter;
            set => SetProperty(ref _selectedMeter, value);
        }
        /// <summary>
        /// The WFG usage provider.
        /// </summary>
        private IWFGUsageProvider WFG_Provider { get; set; }
        /// <summary>
        /// The Test Machine Provider for the MT707
        /// </summary>
        private ITestMachineProvider Test_Provider { get; set; }

        /// <summary>
        /// The hardware interface used to connect to the MT707
        /// </summary>
        private ICommunicationInterface Hardware_Interface { get; set; }

        /// <summary>
        /// The Serial Server used by the hardware interface
        /// </summary>
        private SerialServer Ser_Server { get; set; }
        /// <summary>
        /// Token to indicate if the test is canceled
        /// This is given to the StateMachineObject as a source
        /// </summary>
        private CancellationToken TestToken { get; set; }
        /// <summary>
        /// The Token Source for the State Machine
        /// This is used to cancel the test
        /// </summary>
        private CancellationTokenSource TestTokenSource { get; set; }
        /// <summary>
        /// Gets or sets the flag indicating if navigation out is available.
        /// </summary>
        public bool CanNavigateOut { 
            get => _canNavOut;
            set
            {
                // After the flag is stored, the cancel command's availability is refreshed through
                // ThreadingUtils.SafeInvoke, because CanNavigateCancel reads this flag.
                _canNavOut = value; ThreadingUtils.SafeInvoke(RefreshCancelNavigationAbility);
            }
        }
        
        /// <summary>
        /// Task which runs through the test in the state machine.
        /// </summary>
        public Task TestTask { get; set; }

        /// <summary>
        /// Gets an observable collection of the test results.
        /// </summary>
        public AvaloniaList<IMeterTestData> TestResults { get; } = new();

        /// <summary>
        /// The list of results gathered from the <see cref="LabMeterTestStateMachine"/>.
        /// </summary>
        private List<LabMeterTestResult> LabTestResults { get; set; } = new();

        public ServiceType SelectedServiceType { get; set; }

        public string MeterSerialNumber { get; set; }

        #region Construction

            /// <summary>
            /// Initializes a <see cref="NewLabAutoTestScreenViewModel"/> using dummy objects.
            /// </summary>
            public NewLabAutoTestScreenViewModel()
                : this(Singleton<DummyTestDb>.Instance,
                       Singleton<DummyDialogService>.Instance)
            {
            }

            /// <summary>
            /// Initializes a <see cref="NewLabAutoTestScreenViewModel"/>.
            /// </summary>
            /// <param name="dbCtx">The Database.</param>
            /// <param name="dialogProvider">The Dialog Service.</param>
            public NewLabAutoTestScreenViewModel(TordeniaDbContext dbCtx, IDialogService dialogProvider)
            : base(dbCtx, dialogProvider)
            {
                NavigateForward += OnMoveForward;
                #region Test Provider Initialization

                // The serial link to the test machine uses the COM port from the application
                // settings at 9600 baud, 8 data bits, two stop bits and no parity.
                Ser_Server = new SerialServer(Settings.Default.TestBoard_MT_COM, MT707_BAUD_RATE, StopBits.Two, DATA_BITS, Parity.None);
                // If the server cannot start, the user is told and the constructor returns here, so
                // the hardware interface and both providers stay null and RunTestAsync starts no run.
                try
                {
                    Ser_Server.StartServer();
                }
                catch (Exception)
                {
                    _ = dialogProvider.ShowError(Strings.Lab_InitlizeComFailed, Strings.DlgTitle_Error);
                    return;
                }
                // Both providers below share this one wrapper around the serial server, so all
                // traffic to the test machine goes through the same port.
                Hardware_Interface = new SerialServerCommWrapper(Ser_Server);

                WFG_Provider = LabProviderFactoryService.GetWFGProvider(Hardware_Interface);

                Test_Provider = LabProviderFactoryService.GetTestProvider(Hardware_Interface, TestToken);

                #endregion
            }
        

        #endregion

        /// <summary>
        /// Initializes the tests ready to be run.
        /// </summary>
        public void InitTests()
        {
            // Builds one result row per test, in setup order; PhantomLoadSetup must already be
            // set, and AdaptPLTests later pairs each row with its setup test by this position.
            foreach(var testSetting in PhantomLoadSetup.Tests)
            {
                // TestIndex is stored one lower than the setup's value, so a setup test with index
                // 1 gets 0, and every row starts at zero registration with the waiting status.
                var data = new LabMeterTestResult(
                    null,
                    () => true) {
                    Label = testSetting.Label,
                    TestIndex = testSetting.TestIndex - 1,
                    Registration = 0.0,
                    Status = Strings.Lab_Waiting
                };
                // The same object goes into both lists, so changes the state machine makes through
                // LabTestResults show in the bound TestResults collection; calling InitTests again
                // appends a second set of rows.
                LabTestResults.Add(data);
                TestResults.Add(data);
            }
            // The run is started on the thread pool and not awaited, so InitTests returns at once.
            _ = Task.Run(async () => await RunTestAsync());
        }

        /// <summary>
        /// Resets values.
        /// </summary>
        public override void ResetValues()
        {
            // Status goes back to in progress and every row clears its own values before the base
            // reset runs.
            TestStatus = TestStatus.InProgress;

            foreach(var dataEntry in LabTestResults)
            {
                dataEntry.Reset();
            }

            base.ResetValues();
        }

        /// <summary>
        /// Runs the test.
        /// </summary>
        protected override async Task RunTestAsync()
        {
            // Without the providers (the serial server did not start) there is nothing to run.
            if (Test_Provider == null) return;
            // The machine gets the shared LabTestResults list, the selected meter and setup, and
            // this view model, so it writes results into the rows shown on screen.
            StateMachine = new LabMeterTestStateMachine(WFG_Provider, 
                Test_Provider, 
                LabTestResults, 
                SelectedMeter, 
                PhantomLoadSetup,
                this);
            // Each run begins at InitState.
            StateMachine.StartingState = StateMachine.InitState;
            // The machine's own token source is kept so the run can be cancelled through
            // TestTokenSource.
            TestTokenSource = StateMachine.Source;
            try
            {
                // The task from StartStateMachine is stored, not awaited, so only exceptions
                // thrown while starting reach the catch below; Dispose later waits on TestTask.
                TestTask = StateMachine.StartStateMachine();
            }
            catch(Exception e)
            {
                // On a start failure the machine is put in its safe state before the error message
                // is shown.
                StateMachine.SetToSafeState();
                await dialogProvider.ShowError(e.Message, "Error while running the Test...");
            }
        }
        #region Database

        /// <summary>
        /// Overrides the on next button event.
        /// </summary>
        protected override async Task RequestNavigateForward()
        {
            // The forward button follows the cancel path, so moving on from this screen leaves it
            // the same way cancel does.
            await RequestNavigateCancel();
        }        
        /// <summary>
        /// Adapts the test results to EF storable entities.
        /// </summary>
        /// <returns></returns>
        private ICollection<PrmComponentTest> AdaptPLTests()
        {
            // All tests share one new test group and each test points back to it, so the group's
            // Tests and the returned list hold the same objects.
            var coll = new List<PrmComponentTest>();
            var testGroup = new PrmComponentTestGroup.Builder() {
                Id = IDGeneratorService.GenerateID(),
                Tests = new List<PrmComponentTest>()
            }.Build();

            // ind walks PhantomLoadSetup.Tests in step with LabTestResults, which holds only
            // because InitTests built one row per setup test in the same order; each use re-lists
            // the setup's tests.
            int ind = 0;
            foreach (var coreTestResult in LabTestResults)
            {
                // Per-phase voltage and current come from each row's DriveData under the keys A, B
                // and C; VSys and ISys are the row's own averages over its test's active phases, so
                // a sum of 360 over 3 active phases gives 120. Kt comes from the selected meter's
                // latest version, and one frequency value is copied to all three phases.
                var test = new PrmMeterComponentTest.Builder()
                {
                    Id = IDGeneratorService.GenerateID(),
                    TestIndex = coreTestResult.TestIndex,
                    Label = coreTestResult.Label,
                    DriveVoltage = coreTestResult.RmsValues.VSys,
                    DriveCurrent = coreTestResult.RmsValues.ISys,
                    DrivePowerFactor = coreTestResult.PowerFactorSystem,
                    DrivePfLead = true,
                    DriveDeliver = true,
                    Phases = PhaseSet.All,
                    PercentRegistration = coreTestResult.Registration,
                    Passed = true,
                    Finished = DateTime.Now,
                    Duration = coreTestResult.TimeElapsed,
                    TestTime = coreTestResult.TimeElapsed,
                    EnergyMode = PhantomLoadSetup.Tests.ToList()[ind].EnergyMode,
                    PulsesActual = PhantomLoadSetup.Tests.ToList()[ind].Pulses,
                    PulsesExpected = PhantomLoadSetup.Tests.ToList()[ind].Pulses,
                    Kt = this.SelectedMeter.LatestVersion.Kt,
                    ExternalPulseCount = PhantomLoadSetup.Tests.ToList()[ind].Pulses,
                    UseInternalPulser = false,
                    Voltage = new PhaseValueMapping<DbMagPhase>(
                        new MutableDbMagPhase()
                        {
                            Magnitude = coreTestResult.DriveData.Voltage["A"].Amplitude,
                            Phase = coreTestResult.DriveData.Voltage["A"].Phase
                        },
                        new MutableDbMagPhase()
                        {
                            Magnitude = coreTestResult.DriveData.Voltage["B"].Amplitude,
                            Phase = coreTestResult.DriveData.Voltage["B"].Phase
                        },
                        new MutableDbMagPhase()
                        {
                            Magnitude = coreTestResult.DriveData.Voltage["C"].Amplitude,
                            Phase = coreTestResult.DriveData.Voltage["C"].Phase
                        }
                    ),
                    Current = new PhaseValueMapping<DbMagPhase>(
                        new MutableDbMagPhase()
                        {
                            Magnitude = coreTestResult.DriveData.Current["A"].Amplitude,
                            Phase = coreTestResult.DriveData.Current["A"].Phase
                        },
                        new MutableDbMagPhase()
                        {
                            Magnitude = coreTestResult.DriveData.Current["B"].Amplitude,
                            Phase = coreTestResult.DriveData.Current["B"].Phase
                        },
                        new MutableDbMagPhase()
                        {
                            Magnitude = coreTestResult.DriveData.Current["C"].Amplitude,
                            Phase = coreTestResult.DriveData.Current["C"].Phase
                        }
                    ),
                    VSys = coreTestResult.RmsValues.VSys,
                    ISys = coreTestResult.RmsValues.ISys,
                    PowerFactor = new PhaseValueMapping<double>(
                                coreTestResult.DriveData.Pf["A"],
                                coreTestResult.DriveData.Pf["B"],
                                coreTestResult.DriveData.Pf["C"]
                            ),
                    PfSys = coreTestResult.DriveData.SysPf,
                    Watts = new PhaseValueMapping<double>(
                                coreTestResult.DriveData.Watts.A_Phase,
                                coreTestResult.DriveData.Watts.B_Phase,
                                coreTestResult.DriveData.Watts.C_Phase
                            ),
                    WattSys = coreTestResult.DriveData.SysWatts,
                    Va = new PhaseValueMapping<double>(
                                coreTestResult.DriveData.Va.A_Phase,
                                coreTestResult.DriveData.Va.B_Phase,
                                coreTestResult.DriveData.Va.C_Phase
                            ),
                    VaSys = coreTestResult.DriveData.SysVa,
                    Var = new PhaseValueMapping<double>(
                                coreTestResult.DriveData.Vars.A_Phase,
                                coreTestResult.DriveData.Vars.B_Phase,
                                coreTestResult.DriveData.Vars.C_Phase
                            ),
                    VarSys = coreTestResult.DriveData.SysVars,
                    Frequency = new PhaseValueMapping<double>(
                                    coreTestResult.DriveData.Frequency,
                                    coreTestResult.DriveData.Frequency,
                                    coreTestResult.DriveData.Frequency
                                ),
                    Vthd = new PhaseValueMapping<double>(0, 0, 0),
                    Ithd = new PhaseValueMapping<double>(0, 0, 0),
                    Weight = coreTestResult.WeightValue,
                    TestGroup = testGroup
                }.Build();
                testGroup.Tests.Add(test);
                coll.Add(test);
                ind += 1;
            }
            return coll;
        }

        /// <summary>
        /// Saves the Phantom Load test results in the Component Master Test Record Database.
        /// </summary>
        public void SaveData()
        {
            // Everything is saved in one transaction, so a failure anywhere, including while
            // adapting the results, rolls back and leaves no partial master record.
            using (IDbContextTransaction transaction = dbCtx.Database.BeginTransaction())
            {
                try
                {
                    // The master record ties the adapted tests to the selected meter and the
                    // entered serial number, with calibration and test dates both set to the
                    // current time.
                    var masterTestRecord = new PrmComponentMasterTestRecord.Builder
                    {
                        AnalyzerSN = "MT707",
                        CalibrationDate = DateTime.Now,
                        ComponentSN = MeterSerialNumber,
                        ComponentTests = AdaptPLTests(),
                        MeterComponent = SelectedMeter,
                        OverallKt = SelectedMeter.LatestVersion.Kt,
                        TestDate = DateTime.Now,
                        ComponentType = ComponentTypes.Meter
                    }.Build();

                    dbCtx.ComponentMasterTestRecords.Add(masterTestRecord);
                    // SaveChanges writes the record and its tests, and Commit then makes them
                    // permanent.
                    dbCtx.SaveChanges();
                    transaction.Commit();
                }
                catch (Exception e)
                {
                    // The rollback undoes any writes, and the user is told the results were not
                    // saved.
                    transaction.Rollback();
                    _ = dialogProvider.ShowError(Strings.Message_Save_Failed + ": " + e.Message, Strings.Title_Save_Failed);
                }
            }
        }
        #endregion

        /// <summary>
        /// Cancel is allowed only while CanNavigateOut is true.
        /// </summary>
        protected override bool CanNavigateCancel() 
            =>  CanNavigateOut;
        
        protected override void Dispose(bool disposing)
        {
            // Cleanup runs on a background task behind a progress dialog, so base.Dispose below
            // runs without waiting for it.
            Task.Run(()=>
            {
                using (dialogProvider.ShowIndeterminateProgress("Cleaning up..."))
                {
                    try
                    {
                        // If no run was ever started, StateMachine is null and the resulting
                        // exception is caught and ignored here, as are errors from ForceStop
                        // itself.
                        StateMachine.ForceStop();
                    }
                    catch(Exception e)
                    {

                    }
                    try
                    {
                        // Waiting on the test task keeps the port open until the state machine has
                        // finished; a null or faulted task is ignored, and only then is the serial
                        // server stopped.
                        TestTask.Wait();
                    }
                    catch (Exception e)
                    {
                    }
                    Ser_Server.StopServer();
                }
            });
            base.Dispose(disposing);
        }

        private void OnMoveForward(object sender, EventArgs e)
        {
        }
    }
}
