/*
 * Runs a sequence of phantom-load accuracy tests on one meter and saves the results. InitTests
 * creates one result row per configured test and starts RunTestAsync on the thread pool. That run
 * switches the meter socket once. For each test it then builds per-phase voltage and current maps,
 * drives the waveform generator, and polls the pulse test machine until the machine reports
 * finished. The machine's percent error becomes percent registration. Shared state is the pair
 * _voltMap/_currMap and the LabTestResults list, indexed by test position; SetupData must build
 * the maps before the generator is started or readings are averaged. RunSingleTestAsync reruns one
 * test, and moving forward saves every result in one database transaction.
 */
using Avalonia.Collections;
using Avalonia.Media;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using Tordenia.Comm;
using Tordenia.Comm.Serial;
using Tordenia.Vsw.Service;
using Tordenia.Zera;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Zaldefen.Common.Math;
using Zaldefen.Common;
using Zaldefen.Mvvm.Services.Dialog;
using ObveDex.Data.Common;
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities.Tests.Setups;
using ObveDex.Data.Entities;
using ObveDex.Model;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Lab;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Models;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services.Lab;
using Zaldefen.Products.Tordenia.PmRemote.Services.Sounds;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Testing;
using ObveDex.Data.Entities.Sites.Components;
using Zaldefen.Avalonia.Util;
using ObveDex.Data.Entities.Componants;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster;
using Zaldefen.Common.Util;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Lab;

/// <summary>
/// The serial server and providers are rebuilt for each full run and each retest and torn down
/// afterwards, so WFG_Provider and Test_Provider are only usable between InitSerialAndProviders and
/// DeInitSerialAndProviders.
/// </summary>
public class LabAutoTestScreenViewModel : TestBaseViewModel
{

    /// <summary>
    /// Chains to the main constructor with the DummyTestDb and DummyDialogService singletons, so it
    /// also opens the serial port and builds the providers.
    /// </summary>
    public LabAutoTestScreenViewModel()
        : this(Singleton<DummyTestDb>.Instance, Singleton<DummyDialogService>.Instance)
    {
    }

    /// <summary>
    /// Used as the energy-per-pulse constant in the test machine setup and in CalculateMaxTimeout,
    /// and stored on every saved test; defaults to 1.8.
    /// </summary>
    public double TestKt { get; set; } = 1.8;
    /// <summary>
    /// Holds the same LabMeterTestResult objects as LabTestResults, in the same order; this list is
    /// the bindable one.
    /// </summary>
    public AvaloniaList<IMeterTestData> TestResults { get; } = [];
    /// <summary>
    /// Indexed by zero-based test position, matching the order of PhantomLoadSetup.Tests, which
    /// every per-test method relies on.
    /// </summary>
    private List<LabMeterTestResult> LabTestResults { get; set; } = [];
    /// <summary>
    /// Created once per view model; the test provider receives its token when built, and Dispose
    /// cancels it to end the polling loop.
    /// </summary>
    private CancellationTokenSource TestTokenSource { get; set; } = new CancellationTokenSource();
    public Task? TestTask { get; set; }

    private WaveformPhaseMapping? _voltMap;

    private WaveformPhaseMapping? _currMap;

    private PhantomLoadSetup? _phantomLoadSetup;

    private Meter? _selectedMeter;

    private bool _canNavOut;

    private bool _testFinished;

    /// <summary>
    /// Each pass of the polling loop in StartTest sleeps twice for this long, so one pass takes at
    /// least 500 ms.
    /// </summary>
    const int READ_WAIT_TIME_MS = 250;
    const int TEST_SETUP_WAIT_MS = 2_000;
    const int MT707_BAUD_RATE = 9_600;
    const int DATA_BITS = 8;
    /// <summary>
    /// Status codes as returned by Test_Provider.GetTestStatus and interpreted in StartTest.
    /// </summary>
    const int TEST_FINISHED_STATUS_CODE = 3;
    const int WAITING_FOR_PULSE_STATUS_CODE = 1;
    const int TEST_RUNNING_STATUS_CODE = 2;
    const double SECONDS_IN_HOUR = 3600.0;
    /// <summary>
    /// Safety margin added to the configured pulse count when estimating the maximum test time.
    /// </summary>
    const double EXTRA_PULSES_TO_ADD = 2.0;

    /// <summary>
    /// Read by CanNavigateBackward and by each result's retest predicate; setting it refreshes
    /// backward navigation on the UI thread through SafeInvoke.
    /// </summary>
    public bool TestsFinished
    {
        get => _testFinished;
        set
        {
            _testFinished = true;
            ThreadingUtils.SafeInvoke(RefreshBackwardsNavigationAbility);
        }
    }

    public PhantomLoadSetup? PhantomLoadSetup
    {
        get { return _phantomLoadSetup; }
        set { SetProperty(ref _phantomLoadSetup, value); }
    }

    public string? SelectedServiceType { get; set; }

    public string? MeterSerialNumber { get; set; }

    public Meter? SelectedMeter
    {
        get { return _selectedMeter; }
        set { SetProperty(ref _selectedMeter, value); }
    }

    private IWFGUsageProvider WFG_Provider { get; set; }
    private ITestMachineProvider Test_Provider { get; set; }

    private ICommunicationInterface Hardware_Interface { get; set; }
    private SerialServer Ser_Server { get; set; }
    private CancellationToken TestToken { get; set; }

    /// <summary>
    /// Cleared while the socket and generator are being configured so the screen cannot be left
    /// mid-setup; each change refreshes cancel availability on the UI thread.
    /// </summary>
    public bool CanNavigateOut
    {
        get { return _canNavOut; }
        set
        {
            _canNavOut = value;
            ThreadingUtils.SafeInvoke(RefreshCancelNavigationAbility);
        }
    }

    /// <summary>
    /// True once the machine has gone from waiting into running; while false, elapsed time reads as
    /// zero and the polling start time may still be reset.
    /// </summary>
    private bool TestStarted { get; set; }

    /// <summary>
    /// Opens the serial link and builds the providers right away, so hardware is ready before any
    /// test starts.
    /// </summary>
    public LabAutoTestScreenViewModel(TordeniaDbContext dbCtx, IDialogService dialogProvider)
        : base(dbCtx, dialogProvider)
    {
        NavigateForward += OnMoveForward;
        InitSerialAndProviders();
    }

    /// <summary>
    /// Opens the test board port at 9600 baud, 8 data bits, two stop bits and no parity. A failure
    /// in StartServer is swallowed, so construction does not fail on a missing port and the
    /// providers are still built over the wrapper. The test provider takes the token of
    /// TestTokenSource.
    /// </summary>
    public void InitSerialAndProviders()
    {
        Ser_Server = new SerialServer(Settings.Default.TestBoard_MT_COM, MT707_BAUD_RATE, StopBits.Two, DATA_BITS, Parity.None);
        try
        {
            Ser_Server.StartServer();
        }
        catch (Exception)
        {
        }
        Hardware_Interface = new SerialServerCommWrapper(Ser_Server);
        WFG_Provider = LabProviderFactoryService.GetWFGProvider(Hardware_Interface);
        Test_Provider = LabProviderFactoryService.GetTestProvider(Hardware_Interface, TestTokenSource.Token);
    }

    /// <summary>
    /// Stops the serial server and drops both providers; any later hardware call needs
    /// InitSerialAndProviders first.
    /// </summary>
    public void DeInitSerialAndProviders()
    {
        Ser_Server.StopServer();
        WFG_Provider = null;
        Test_Provider = null;
    }

    protected override bool CanNavigateCancel() => CanNavigateOut;

    /// <summary>
    /// Creates one result per configured test, stores the test's index zero-based (setting index 1
    /// becomes 0), and gives each result RunSingleTestAsync as its retest action and a predicate on
    /// TestsFinished. PhantomLoadSetup must be set before this call.
    /// </summary>
    public void InitTests()
    {
        foreach (PhantomLoadTestSettings testSetting in PhantomLoadSetup.Tests)
        {
            LabMeterTestResult labTestResult = new(RunSingleTestAsync, () => TestsFinished) { Label = testSetting.Label, TestIndex = testSetting.TestIndex - 1, Registration = 0, Status = Strings.Lab_Waiting };
            LabTestResults.Add(labTestResult);
            TestResults.Add(labTestResult);
        }
        // Not awaited; the task is kept in TestTask so Dispose can wait for it.
        TestTask = Task.Run(RunTestAsync);
    }

    public void OnMoveForward(object sender, EventArgs args)
    {
        ClearFocus();
    }

    protected override bool CanNavigateBackward() => TestsFinished;

    /// <summary>
    /// Switches the socket once, then runs every test in order through RunSingleTest, writing
    /// status and registration to the matching result. Any failure puts hardware into the safe
    /// state and leaves the screen. A full pass ends with hardware shut down, providers released,
    /// retest commands refreshed and the status set to complete.
    /// </summary>
    protected override async Task RunTestAsync()
    {
        // Captured once so StartTest, which runs inside this call, checks the same token.
        TestToken = TestTokenSource.Token;
        int iterator = 0;
        try
        {
            // Cancel is blocked only for the time the socket is being switched.
            CanNavigateOut = false;
            SetupVSW();
            CanNavigateOut = true;
        }
        catch (Exception exc)
        {
            // On a socket failure the screen is left first, then the error is shown, then hardware
            // is put into the safe state.
            await RequestNavigateCancel();
            await dialogProvider.ShowError(Strings.Lab_IssuesCommunicationWithVSW, Strings.Lab_CommError);
            SetToSafeState();
            return;
        }
        foreach (PhantomLoadTestSettings testSetting in PhantomLoadSetup.Tests)
        {
            // Cancellation is checked here between tests; the polling loop in StartTest checks it
            // during a test.
            if (TestToken.IsCancellationRequested)
            {
                SetToSafeState();
                return;
            }

            LabTestResults[iterator].Status = Strings.Lab_SettingUpTest;
            LabTestResults[iterator].IsStarted = true;
            double error;
            try
            {
                // Returns the machine's percent error for this test, or -1 if the polling loop saw
                // cancellation.
                error = RunSingleTest(iterator);
            }
            catch (Exception exc)
            {
                SetToSafeState();
                // The error dialog is skipped when the failure happened while cancelling.
                if (!TestToken.IsCancellationRequested)
                {
                    await dialogProvider.ShowError(exc.Message, "Test Error");
                }
                await RequestNavigateCancel();
                return;
            }
            if (TestToken.IsCancellationRequested)
            {
                SetToSafeState();
                return;
            }
            LabTestResults[iterator].Status = Strings.Lab_Finished;
            LabTestResults[iterator].IsComplete = true;
            // Registration is 100 plus the error, for example an error of -0.3 gives 99.7.
            LabTestResults[iterator].Registration = CalculatePercentRegistrationFromPercentError(error);
            if (Settings.Default.AudioFeedbackEnabled)
            {
                // Played at the end of every sub-test
                if (!TestToken.IsCancellationRequested && iterator < PhantomLoadSetup.Tests.Count - 1)
                {
                    ResourceLocator.StaticResolve<ISoundManager>().PlaySound(SoundType.Sub_Test_Complete);
                }
            }
            iterator++;
        }
        // Teardown after the last test; a failure in the safe-state step must not stop the
        // providers from being released.
        try
        {
            SetToSafeState();
        }
        catch { }
        DeInitSerialAndProviders();
        if (Settings.Default.AudioFeedbackEnabled)
        {
            // Played at the end of the entire test
            if (!TestToken.IsCancellationRequested)
            {
                ResourceLocator.StaticResolve<ISoundManager>().PlaySound(SoundType.Test_Complete);
            }
        }
        // Must follow teardown, because it enables backward navigation and the retest commands,
        // which reopen the serial link.
        TestsFinished = true;

        try
        {
            // Re-notifies each retest command so its can-execute state picks up TestsFinished.
            LabTestResults.ForEach(c => SafeCommandNotify(c.retestCommand));
        }
        catch (Exception) { }
        TestStatus = TestStatus.Complete;
    }

    /// <summary>
    /// Saves the results, then leaves the screen through the cancel path.
    /// </summary>
    protected override async Task RequestNavigateForward()
    {
        try
        {
            SaveData();
        }
        catch (Exception exc)
        {
            await dialogProvider.ShowError(Strings.Message_Save_Failed + ": " + exc.Message, Strings.Title_Save_Failed);
            return;
        }
        await RequestNavigateCancel();
    }

    /// <summary>
    /// Reruns one test on a worker thread with its own serial session. It rebuilds the maps, resets
    /// the row, switches the socket, and starts the generator with index 0, so StartWFG does a full
    /// start with stabilization time. RunSingleTest then rebuilds the same maps and applies them
    /// again with the real index before polling. The error dialog and navigation calls on failure
    /// are not awaited.
    /// </summary>
    protected async Task RunSingleTestAsync(int index)
    {
        await Task.Run(() =>
        {
            try
            {
                TestStatus = TestStatus.InProgress;
                InitSerialAndProviders();
                SetupData(index);
                LabTestResults[index].Reset();
                CanNavigateOut = false;
                SetupVSW();
                LabTestResults[index].Running();
                StartWFG(_voltMap, _currMap, 0);
                CanNavigateOut = true;
                var error = RunSingleTest(index);
                LabTestResults[index].Registration = CalculatePercentRegistrationFromPercentError(error);
                LabTestResults[index].Finished();
                SetToSafeState();
                DeInitSerialAndProviders();
                TestStatus = TestStatus.Complete;
            }
            catch (Exception ex)
            {
                SetToSafeState();
                DeInitSerialAndProviders();
                dialogProvider.ShowError(ex, "Test Error");
                RequestNavigateCancel();
            }
        });
    }

    /// <summary>
    /// Reopens the serial link, then runs the base start on the thread pool; TestTask keeps that
    /// task, and this method does not wait for it.
    /// </summary>
    public override async Task StartTestAsync()
    {
        InitSerialAndProviders();
        TestTask = Task.Run(() => base.StartTestAsync());
    }

    /// <summary>
    /// Turns percent error into percent registration, for example +0.25 gives 100.25.
    /// </summary>
    private double CalculatePercentRegistrationFromPercentError(double errorPercent)
    {
        return 100 + errorPercent;
    }

    /// <summary>
    /// Writes one master record with all component tests inside a transaction. Any exception while
    /// building or saving rolls the transaction back. Both dates take the current time.
    /// </summary>
    private void SaveData()
    {
        using var transaction = this.dbCtx.Database.BeginTransaction();
        try
        {
            PrmComponentMasterTestRecord record = new PrmComponentMasterTestRecord.Builder
            {
                AnalyzerSN = "MT707",
                CalibrationDate = DateTime.Now,
                ComponentSN = MeterSerialNumber,
                ComponentTests = AdaptPLTests(),
                MeterComponent = SelectedMeter,
                OverallKt = TestKt,
                TestDate = DateTime.Now,
                ComponentType = ComponentTypes.Meter
            }.Build();
            dbCtx.ComponentMasterTestRecords.Add(record);
            dbCtx.SaveChanges();

            transaction.Commit();
        }
        catch (Exception exc)
        {
            transaction.Rollback();
            throw;
        }
    }

    /// <summary>
    /// Marks the status in progress and clears every row before the base reset runs.
    /// </summary>
    public override void ResetValues()
    {
        TestStatus = TestStatus.InProgress;
        foreach (LabMeterTestResult result in LabTestResults)
        {
            result.Reset();
        }
        base.ResetValues();
    }

    /// <summary>
    /// Builds one PrmMeterComponentTest per result, all in one new test group. The results are
    /// walked in step with PhantomLoadSetup.Tests through phantomLoadSetupIndex, so both lists must
    /// have the same order and length. The service type is the first whose AnsiName equals
    /// SelectedServiceType, and First throws if none matches. VSys and ISys are the active
    /// phase averages recorded for each test. Pulse counts come from the settings, and THD is
    /// stored as zero.
    /// </summary>
    private ICollection<PrmComponentTest> AdaptPLTests()
    {
        List<PrmComponentTest> tests = new List<PrmComponentTest>();
        PrmComponentTestGroup testGroup = new PrmComponentTestGroup.Builder()
        {
            Id = IDGeneratorService.GenerateID(),
            Tests = new List<PrmComponentTest>()
        }.Build();
        int phantomLoadSetupIndex = 0;
        foreach (LabMeterTestResult labTest in LabTestResults)
        {
            PrmComponentTest test = new PrmMeterComponentTest.Builder()
            {
                Id = IDGeneratorService.GenerateID(),
                TestIndex = labTest.TestIndex,
                Label = labTest.Label,
                DriveVoltage = labTest.RmsValues.VSys,
                DriveCurrent = labTest.RmsValues.ISys,
                DrivePowerFactor = labTest.PowerFactorSystem,
                DrivePfLead = true,
                DriveDeliver = true,
                Phases = PhaseSet.ABC,
                PercentRegistration = labTest.Registration,
                MeterVersion = SelectedMeter.LatestVersion,
                ServiceType = SelectedMeter.LatestVersion.MeterForm.ServiceTypes.First(c => c.AnsiName == SelectedServiceType),
                Passed = true,
                Finished = DateTime.Now,
                Duration = labTest.TimeElapsed,
                TestTime = labTest.TimeElapsed,
                EnergyMode = PhantomLoadSetup.Tests.ToList()[phantomLoadSetupIndex].EnergyMode,
                PulsesActual = PhantomLoadSetup.Tests.ToList()[phantomLoadSetupIndex].Pulses,
                PulsesExpected = PhantomLoadSetup.Tests.ToList()[phantomLoadSetupIndex].Pulses,
                Kt = TestKt,
                ExternalPulseCount = PhantomLoadSetup.Tests.ToList()[phantomLoadSetupIndex].Pulses,
                UseInternalPulser = false,
                Voltage = new PhaseValueMapping<DbMagPhase>(
                   new MutableDbMagPhase()
                   {
                       Magnitude = labTest.DriveData.Voltage["A"].Amplitude,
                       Phase = labTest.DriveData.Voltage["A"].Phase,
                   },
                   new MutableDbMagPhase()
                   {
                       Magnitude = labTest.DriveData.Voltage["B"].Amplitude,
                       Phase = labTest.DriveData.Voltage["B"].Phase
                   },
                   new MutableDbMagPhase()
                   {
                       Magnitude = labTest.DriveData.Voltage["C"].Amplitude,
                       Phase = labTest.DriveData.Voltage["C"].Phase
                   }),
                Current = new PhaseValueMapping<DbMagPhase>(
                   new MutableDbMagPhase()
                   {
                       Magnitude = labTest.DriveData.Current["A"].Amplitude,
                       Phase = labTest.DriveData.Current["A"].Phase
                   },
                   new MutableDbMagPhase()
                   {
                       Magnitude = labTest.DriveData.Current["B"].Amplitude,
                       Phase = labTest.DriveData.Current["B"].Phase
                   },
                   new MutableDbMagPhase()
                   {
                       Magnitude = labTest.DriveData.Current["C"].Amplitude,
                       Phase = labTest.DriveData.Current["C"].Phase
                   }),
                VSys = labTest.RmsValues.VSys,
                ISys = labTest.RmsValues.ISys,
                PowerFactor = new PhaseValueMapping<double>(labTest.DriveData.Pf["A"], labTest.DriveData.Pf["B"], labTest.DriveData.Pf["C"]),
                PfSys = labTest.DriveData.SysPf,
                Watts = new PhaseValueMapping<double>(labTest.DriveData.Watts.A_Phase, labTest.DriveData.Watts.B_Phase, labTest.DriveData.Watts.C_Phase),
                WattSys = labTest.DriveData.SysWatts,
                Va = new PhaseValueMapping<double>(labTest.DriveData.Va.A_Phase, labTest.DriveData.Va.B_Phase, labTest.DriveData.Va.C_Phase),
                VaSys = labTest.DriveData.SysVa,
                Var = new PhaseValueMapping<double>(labTest.DriveData.Vars.A_Phase, labTest.DriveData.Vars.B_Phase, labTest.DriveData.Vars.C_Phase),
                VarSys = labTest.DriveData.SysVars,
                Frequency = new PhaseValueMapping<double>(labTest.DriveData.Frequency, labTest.DriveData.Frequency, labTest.DriveData.Frequency),
                Vthd = new PhaseValueMapping<double>(0, 0, 0),
                Ithd = new PhaseValueMapping<double>(0, 0, 0),
                Weight = labTest.WeightValue,
                TestGroup = testGroup,
            }.Build();
            // The same test object goes into the group and into the returned collection.
            testGroup.Tests.Add(test);
            tests.Add(test);
            phantomLoadSetupIndex++;
        }
        return tests;
    }

    /// <summary>
    /// Builds the phase maps for the test, applies them to the generator, then runs the machine
    /// test and returns its percent error. A communication failure while starting the generator is
    /// rethrown with the Lab_IssuesCommunicating message and the original as inner exception.
    /// </summary>
    public double RunSingleTest(int testIndex)
    {
        SetupData(testIndex);
        try
        {
            CanNavigateOut = false;
            LabTestResults[testIndex].Status = Strings.Lab_StartingWFG;
            StartWFG(_voltMap, _currMap, testIndex);
            CanNavigateOut = true;
        }
        catch (Exception exc)
        {
            throw new Exception(Strings.Lab_IssuesCommunicating, exc);
        }
        return StartTest(testIndex);
    }

    /// <summary>
    /// Finds the default drive row whose Meter_Form text equals the meter form label; First throws
    /// if none matches. Amplitudes are that row's per-phase multipliers times the test voltage or
    /// current, for example Va = 1 with a test voltage of 120 gives 120 on the first voltage
    /// definition. The voltage count includes every phase with a positive multiplier. The current
    /// count also needs the phase's Apply flag in the test setting.
    /// </summary>
    private void GenerateWaveformPhaseMapping(int testIndex)
    {
        string meterForm = SelectedMeter.LatestVersion.MeterForm.LabelName;
        var testDrive = LabMeterTestDriveDefaultService.MeterTestDriveData.First(c => c.Meter_Form.ToString() == meterForm);
        var singleTestSetup = PhantomLoadSetup.Tests.ToList()[testIndex];

        var voltageCount = 0.0;
        if (testDrive.Va > 0)
        {
            voltageCount++;
        }
        if (testDrive.Vb > 0)
        {
            voltageCount++;
        }
        if (testDrive.Vc > 0)
        {
            voltageCount++;
        }
        var currentCount = 0.0;
        if (testDrive.Ia > 0 && singleTestSetup.Phases.HasFlag(PhaseSet.A))
        {
            currentCount++;
        }
        if (testDrive.Ib > 0 && singleTestSetup.Phases.HasFlag(PhaseSet.B))
        {
            currentCount++;
        }
        if (testDrive.Ic > 0 && singleTestSetup.Phases.HasFlag(PhaseSet.C))
        {
            currentCount++;
        }

        // The first voltage definition is the phase reference and always sits at 0 degrees.
        AmplitudePhasePair def1Voltage = new()
        {
            Amplitude = testDrive.Va * singleTestSetup.Voltage.Value,
            Phase = 0,
            Active = testDrive.Va > 0,
        };
        AmplitudePhasePair def2Voltage = new()
        {
            Amplitude = testDrive.Vb * singleTestSetup.Voltage.Value,
            Phase = testDrive.Vb_Phase,
            Active = testDrive.Vb > 0
        };
        AmplitudePhasePair def3Voltage = new()
        {
            Amplitude = testDrive.Vc * singleTestSetup.Voltage.Value,
            Phase = testDrive.Vc_Phase,
            Active = testDrive.Vc > 0
        };

        AmplitudePhasePair def1Current = new()
        {
            Amplitude = testDrive.Ia * singleTestSetup.Current,
            Phase = testDrive.Ia_Phase,
            Active = testDrive.Ia > 0
        };
        AmplitudePhasePair def2Current = new()
        {
            Amplitude = testDrive.Ib * singleTestSetup.Current,
            Phase = testDrive.Ib_Phase,
            Active = testDrive.Ib > 0
        };
        AmplitudePhasePair def3Current = new()
        {
            Amplitude = testDrive.Ic * singleTestSetup.Current,
            Phase = testDrive.Ic_Phase,
            Active = testDrive.Ic > 0
        };

        // Power factor is applied by shifting current phase only; voltage phases stay as defined.
        def1Current = AdjustForPowerFactor(def1Current, singleTestSetup);
        def2Current = AdjustForPowerFactor(def2Current, singleTestSetup);
        def3Current = AdjustForPowerFactor(def3Current, singleTestSetup);

        // Runs after the power factor shift, so receive tests get the already shifted angle turned
        // by 180 degrees.
        AdjustForDlvRec(def1Current, singleTestSetup.Deliver);
        AdjustForDlvRec(def2Current, singleTestSetup.Deliver);
        AdjustForDlvRec(def3Current, singleTestSetup.Deliver);

        // Phases not applied in this test are replaced with zero and inactive, whatever the
        // adjustments produced.
        if (!singleTestSetup.Phases.HasFlag(PhaseSet.A))
        {
            def1Current = new()
            {
                Amplitude = 0,
                Phase = 0,
                Active = false,
            };
        }
        if (!singleTestSetup.Phases.HasFlag(PhaseSet.B))
        {
            def2Current = new()
            {
                Amplitude = 0,
                Phase = 0,
                Active = false,
            };
        }
        if (!singleTestSetup.Phases.HasFlag(PhaseSet.C))
        {
            def3Current = new()
            {
                Amplitude = 0,
                Phase = 0,
                Active = false,
            };
        }

        // Rotation only chooses which definition drives each output channel. For example, Acb
        // sends the third definition to channel B and the second to channel C. Active counts are
        // the same in every case. A rotation not listed here leaves _voltMap and _currMap as they
        // were.
        switch (PhantomLoadSetup.Tests.ToList()[testIndex].Rotation)
        {
            case PhaseRotation.ABC:
                _voltMap = new WaveformPhaseMapping()
                {
                    A_Phase = def1Voltage,
                    B_Phase = def2Voltage,
                    C_Phase = def3Voltage,
                    ActivePhaseCount = voltageCount,
                };
                _currMap = new WaveformPhaseMapping
                {
                    A_Phase = def1Current,
                    B_Phase = def2Current,
                    C_Phase = def3Current,
                    ActivePhaseCount = currentCount,
                };
                break;

            case PhaseRotation.ACB:
                _voltMap = new WaveformPhaseMapping()
                {
                    A_Phase = def1Voltage,
                    B_Phase = def3Voltage,
                    C_Phase = def2Voltage,
                    ActivePhaseCount = voltageCount,
                };
                _currMap = new WaveformPhaseMapping
                {
                    A_Phase = def1Current,
                    B_Phase = def3Current,
                    C_Phase = def2Current,
                    ActivePhaseCount = currentCount,
                };
                break;

            case PhaseRotation.BCA:
                _voltMap = new WaveformPhaseMapping()
                {
                    A_Phase = def2Voltage,
                    B_Phase = def1Voltage,
                    C_Phase = def3Voltage,
                    ActivePhaseCount = voltageCount,
                };
                _currMap = new WaveformPhaseMapping
                {
                    A_Phase = def2Current,
                    B_Phase = def1Current,
                    C_Phase = def3Current,
                    ActivePhaseCount = currentCount,
                };
                break;

            case PhaseRotation.BAC:
                _voltMap = new WaveformPhaseMapping()
                {
                    A_Phase = def2Voltage,
                    B_Phase = def3Voltage,
                    C_Phase = def1Voltage,
                    ActivePhaseCount = voltageCount,
                };
                _currMap = new WaveformPhaseMapping
                {
                    A_Phase = def2Current,
                    B_Phase = def3Current,
                    C_Phase = def1Current,
                    ActivePhaseCount = currentCount,
                };
                break;

            case PhaseRotation.CAB:
                _voltMap = new WaveformPhaseMapping()
                {
                    A_Phase = def3Voltage,
                    B_Phase = def1Voltage,
                    C_Phase = def2Voltage,
                    ActivePhaseCount = voltageCount,
                };
                _currMap = new WaveformPhaseMapping
                {
                    A_Phase = def3Current,
                    B_Phase = def1Current,
                    C_Phase = def2Current,
                    ActivePhaseCount = currentCount,
                };
                break;

            case PhaseRotation.CBA:
                _voltMap = new WaveformPhaseMapping()
                {
                    A_Phase = def3Voltage,
                    B_Phase = def2Voltage,
                    C_Phase = def1Voltage,
                    ActivePhaseCount = voltageCount,
                };
                _currMap = new WaveformPhaseMapping
                {
                    A_Phase = def3Current,
                    B_Phase = def2Current,
                    C_Phase = def1Current,
                    ActivePhaseCount = currentCount,
                };
                break;
        }
    }

    /// <summary>
    /// Turns the angle by 180 degrees while keeping it in 0..360, for example 30 becomes 210 and
    /// 200 becomes 20.
    /// </summary>
    private void AdjustForDlvRec(AmplitudePhasePair pair, bool deliver)
    {
        if (!deliver)
        {
            pair.Phase = pair.Phase < 180 ? pair.Phase + 180 : pair.Phase - 180;
        }

    }

    /// <summary>
    /// The shift is acos of the power factor in degrees, subtracted for lead and added for lag. For
    /// example, pf 0.5 gives 60 degrees, and a lead from phase 0 gives -60, which the loop brings
    /// to 300.
    /// </summary>
    private AmplitudePhasePair AdjustForPowerFactor(AmplitudePhasePair pair, PhantomLoadTestSettings setting)
    {
        double angleInDegrees = Conversions.RadianToDegrees(Math.Acos(setting.PowerFactor));

        if (setting.PfLead)
        {
            pair.Phase -= angleInDegrees;
        }
        else
        {
            pair.Phase += angleInDegrees;
        }

        while (pair.Phase < 0)
        {
            pair.Phase += 360.0;
        }

        return pair;
    }

    /// <summary>
    /// Estimates test length in seconds as kt × 3600 / (V × I × pf × n) per pulse, times the pulse
    /// count plus two. n is the smaller active phase count, so the maps must already be built. For
    /// example, kt 1.8, 120 V, 2.5 A, pf 1 and n 1 give 21.6 s per pulse, and 10 pulses give 259.2
    /// s.
    /// </summary>
    public double CalculateMaxTimeout(int testIndex)
    {
        var episodeSetup = PhantomLoadSetup.Tests.ToList()[testIndex];
        double kt = TestKt;
        double v = episodeSetup.Voltage.Value;
        double i = episodeSetup.Current;
        double pf = episodeSetup.PowerFactor;
        double n = Math.Min(_voltMap.ActivePhaseCount, _currMap.ActivePhaseCount);
        var val = (kt * SECONDS_IN_HOUR) / (v * i * pf * n);

        val = val * (episodeSetup.Pulses + EXTRA_PULSES_TO_ADD);

        // A power factor of zero makes the divisor zero and the result infinite, so the estimate
        // is redone as if the power factor were 1.
        if (double.IsInfinity(val))
        {
            val = (kt * SECONDS_IN_HOUR) / (v * i * n);

            val = val * (episodeSetup.Pulses + EXTRA_PULSES_TO_ADD);
        }

        return val;
    }

    /// <summary>
    /// The first test does a full start with the stabilization time from settings; later tests only
    /// change the settings of the generator that is already running.
    /// </summary>
    private void StartWFG(WaveformPhaseMapping voltageMap, WaveformPhaseMapping currentMap, int testIndex)
    {
        if (testIndex == 0)
        {
            WFG_Provider.StartWFG(voltageMap, currentMap, Settings.Default.TestBoard_Freq, Settings.Default.Lab_Stabilization_Time, GetTestSettingFromIndex(testIndex).EnergyMode);
        }
        else { WFG_Provider.SetWFG(voltageMap, currentMap, Settings.Default.TestBoard_Freq, GetTestSettingFromIndex(testIndex).EnergyMode); }
    }

    private PhantomLoadTestSettings GetTestSettingFromIndex(int index)
    {
        return PhantomLoadSetup.Tests.ToList()[index];
    }

    /// <summary>
    /// Configures the machine with Kt, pulse count and energy mode, starts it, then polls until it
    /// reports finished or the token is cancelled. Each pass runs the safety checks, refreshes live
    /// readings, reads the status and updates the row. The hard limit is Lab_Test_Timeout from
    /// settings, measured from start, which is reset when running begins. The CalculateMaxTimeout
    /// estimate only feeds the displayed time remaining.
    /// </summary>
    private double StartTest(int testIndex)
    {
        var currentTest = PhantomLoadSetup.Tests.ToList()[testIndex];

        TestSetupInfo tsInfo = new()
        {
            Kt = TestKt,
            NumberOfPulses = currentTest.Pulses,
            Mode = currentTest.EnergyMode
        };

        LabTestResults[testIndex].Status = Strings.Lab_SettingUpTests;
        Test_Provider.SetupTest(tsInfo);

        Test_Provider.StartTest();

        LabTestResults[testIndex].Status = Strings.Lab_TestStarted;

        var start = DateTime.Now;

        int testState = Test_Provider.GetTestStatus();
        int lastTestStatus = 0;

        var approxTime = CalculateMaxTimeout(testIndex);

        while (testState != TEST_FINISHED_STATUS_CODE)
        {
            if (DateTime.Now > start + Settings.Default.Lab_Test_Timeout)
            {
                throw new Exception(Strings.Lab_TestTimedOut);
            }
            if (TestToken.IsCancellationRequested)
            {
                return -1;
            }

            // Any socket or generator problem ends the test with all collected messages joined
            // into one exception.
            var safetyChecks = this.SaftyCheck();

            if (safetyChecks != null)
            {
                string text = "Errors: \n";
                foreach (string msg in safetyChecks.Messages)
                {
                    text += msg + "\n";
                }
                throw new Exception(text);
            }
            Thread.Sleep(READ_WAIT_TIME_MS);
            try
            {
                // A failed read is ignored so one bad sample does not end the test.
                UpdateData(start, testIndex, TestStarted);
            }
            catch (Exception exc)
            {
            }
            Thread.Sleep(READ_WAIT_TIME_MS);
            testState = Test_Provider.GetTestStatus();

            switch (testState)
            {
                case WAITING_FOR_PULSE_STATUS_CODE:
                    LabTestResults[testIndex].Status = Strings.Lab_WaitingForPulse;
                    break;

                case TEST_RUNNING_STATUS_CODE:
                    // Restarts the clock when the machine leaves the waiting state. If the first
                    // status read already says running, the clock is reset on the next running
                    // read instead, because TestStarted is still false.
                    if (lastTestStatus == WAITING_FOR_PULSE_STATUS_CODE || (lastTestStatus == TEST_RUNNING_STATUS_CODE && !TestStarted))
                    {
                        start = DateTime.Now;
                        TestStarted = true;
                    }
                    LabTestResults[testIndex].Status = Strings.Lab_TestRunning;
                    break;

                // Energy totals are read once, as soon as the finished status appears.
                case TEST_FINISHED_STATUS_CODE:
                    TestStarted = false;
                    LabTestResults[testIndex].Status = Strings.Lab_TestFinishingUp;
                    GetFinalEnergyReadings(testIndex);
                    break;

                case -1:
                    break;

                case 0:
                    break;
            }
            lastTestStatus = testState;
        }

        // One last refresh with the test treated as started, so elapsed time is real, then the
        // countdown is cleared.
        try
        {
            UpdateData(start, testIndex, true);
            LabTestResults[testIndex].TimeRemaining = TimeSpan.Zero;
            TestStarted = false;
        }
        catch
        {
        }
        Thread.Sleep(READ_WAIT_TIME_MS);
        // Only the last test stops the hardware here; earlier tests leave the generator running
        // for SetWFG on the next test.
        if (testIndex == PhantomLoadSetup.Tests.Count - 1) { SetToSafeState(); }

        // Percent error as reported by the machine; callers turn it into registration.
        return Test_Provider.GetResult();
    }

    /// <summary>
    /// Stores the machine's total energy in the field that matches the test's energy mode; the
    /// other two fields keep their values.
    /// </summary>
    private void GetFinalEnergyReadings(int testIndex)
    {
        double energyReading = Test_Provider.GetTotalEnergy();

        switch (PhantomLoadSetup.Tests.ToList()[testIndex].EnergyMode)
        {
            case EnergyMode.Apparent:
                LabTestResults[testIndex].VaSystem = energyReading;
                LabTestResults[testIndex].VarSystem = LabTestResults[testIndex].VarSystem;
                LabTestResults[testIndex].WSystem = LabTestResults[testIndex].WSystem;
                break;

            case EnergyMode.Active:
                LabTestResults[testIndex].VaSystem = LabTestResults[testIndex].VaSystem;
                LabTestResults[testIndex].VarSystem = LabTestResults[testIndex].VarSystem;
                LabTestResults[testIndex].WSystem = energyReading;
                break;

            case EnergyMode.Reactive:
                LabTestResults[testIndex].VaSystem = LabTestResults[testIndex].VaSystem;
                LabTestResults[testIndex].VarSystem = energyReading;
                LabTestResults[testIndex].WSystem = LabTestResults[testIndex].WSystem;
                break;
        }
    }

    /// <summary>
    /// Each step has its own guard, so a socket failure still lets the generator stop, and the call
    /// works even after the providers are released.
    /// </summary>
    private void SetToSafeState()
    {
        try { VswControlService.SetInactive(); } catch (Exception exc) { }
        try { WFG_Provider.StopWFG(); } catch (Exception exc) { }
    }

    /// <summary>
    /// Averages measured amplitudes over only the phases marked active in the current maps, for
    /// example active A and C at 119.8 and 120.2 give 120.0. If no phase is active the division is
    /// 0 by 0 and gives NaN. Elapsed time is zero until the test has started.
    /// </summary>
    public MeterTestData ExtractDataFromDriveData(DateTime start, DriveData data, bool testStarted)
    {
        var now = testStarted ? (DateTime.Now - start) : TimeSpan.Zero;

        double finalValueVoltage = 0;
        double voltageNumber = 0;

        if (_voltMap.A_Phase.Active)
        {
            finalValueVoltage += data.Voltage.A_Phase.Amplitude;
            voltageNumber++;
        }
        if (_voltMap.B_Phase.Active)
        {
            finalValueVoltage += data.Voltage.B_Phase.Amplitude;
            voltageNumber++;
        }
        if (_voltMap.C_Phase.Active)
        {
            finalValueVoltage += data.Voltage.C_Phase.Amplitude;
            voltageNumber++;
        }
        finalValueVoltage = finalValueVoltage / voltageNumber;
        voltageNumber = 0;

        double finalValueCurrent = 0;
        double currentNumber = 0;
        if (_currMap.A_Phase.Active)
        {
            finalValueCurrent += data.Current.A_Phase.Amplitude;
            currentNumber++;
        }
        if (_currMap.B_Phase.Active)
        {
            finalValueCurrent += data.Current.B_Phase.Amplitude;
            currentNumber++;
        }
        if (_currMap.C_Phase.Active)
        {
            finalValueCurrent += data.Current.C_Phase.Amplitude;
            currentNumber++;
        }
        finalValueCurrent = finalValueCurrent / currentNumber;

        IPhasorArray testArray = new PhasorArray()
        {
            VSys = finalValueVoltage,

            ISys = finalValueCurrent,
        };

        return new MeterTestData()
        {
            RmsValues = testArray,
            PowerFactorSystem = data.SysPf,
            TimeElapsed = now,
            WSystem = data.SysWatts,
            VaSystem = data.SysVa,
            VarhSystem = data.SysVars,
        };
    }

    /// <summary>
    /// Reads live drive data from the generator, keeps the raw sample on the row and copies the
    /// derived summary into it. Time remaining is the timeout estimate minus elapsed time once
    /// started, and the full estimate before that. The colour is red while time remains and black
    /// once it reaches zero.
    /// </summary>
    public void UpdateData(DateTime startTime, int testIndex, bool testStarted)
    {
        var testData = WFG_Provider.GetDriveData();

        LabTestResults[testIndex].DriveData = testData;

        MeterTestData readData = ExtractDataFromDriveData(startTime, testData, testStarted);

        if (testStarted)
        {
            readData.TimeRemaining = TimeSpan.FromSeconds(CalculateMaxTimeout(testIndex)) - readData.TimeElapsed;
        }
        else
        {
            readData.TimeRemaining = TimeSpan.FromSeconds(CalculateMaxTimeout(testIndex));
        }

        LabTestResults[testIndex].Copy(readData);
        if (readData.TimeRemaining.TotalSeconds <= 0)
        {
            LabTestResults[testIndex].TimeRemainingColor = Color.FromRgb(0, 0, 0);
        }
        else
        {
            LabTestResults[testIndex].TimeRemainingColor = Color.FromRgb(255, 0, 0);
        }
        LabTestResults[testIndex].WeightValue = PhantomLoadSetup.Tests.ToList()[testIndex].WeightValue;
    }

    private void SetupData(int testIndex)
    {
        GenerateWaveformPhaseMapping(testIndex);
    }

    /// <summary>
    /// The socket port must be set before SetActive; the meter form label and selected service type
    /// then choose the socket wiring.
    /// </summary>
    private void SetupVSW()
    {
        VswControlService.VSWComPort = Settings.Default.TestBoard_VSW_COM;
        VswControlService.SetActive();
        VswControlService.SetMeterform(SelectedMeter.LatestVersion.MeterForm.LabelName, SelectedServiceType);
    }

    /// <summary>
    /// Returns null when every check passed, so callers treat a non-null result as failure.
    /// </summary>
    private LabTestErrorResult SaftyCheck()
    {
        LabTestErrorResult result = new LabTestErrorResult();
        SafetyCheck_VSW(result);
        SafetyCheck_WFG(result);
        if (result.Messages.Count <= 0) { result = null; }
        return result;
    }

    /// <summary>
    /// Both a bad socket state and a failure to reach the socket add a message, so the test stops
    /// in either case.
    /// </summary>
    private void SafetyCheck_VSW(LabTestErrorResult result)
    {
        try
        {
            if (!VswControlService.IsInValidTestStatus())
            {
                result.Messages.Add(Strings.Lab_IssuesWithSocketState);
            }
        }
        catch (Exception exc)
        {
            result.Messages.Add(Strings.Lab_IssuesCommunicating);
        }
    }

    /// <summary>
    /// Exceptions from GetErrorData are not caught here and leave StartTest through the caller's
    /// error handling.
    /// </summary>
    private void SafetyCheck_WFG(LabTestErrorResult result)
    {
        var errorCodes = WFG_Provider.GetErrorData();
        if (errorCodes.Error)
        {
            result.Messages.Add(errorCodes.Error_String);
        }
    }

    /// <summary>
    /// Points the socket service at the configured port before switching it off.
    /// </summary>
    void ResetVSW()
    {
        VswControlService.VSWComPort = Settings.Default.TestBoard_VSW_COM;
        VswControlService.SetInactive();
    }

    /// <summary>
    /// Cancels the token so polling stops, then waits for the running task and stops the serial
    /// server on a background task behind a progress dialog, so disposal itself does not block.
    /// </summary>
    protected override void Dispose(bool disposing)
    {

        try { TestTokenSource.Cancel(); } catch { }
        Task.Run(() => { using (dialogProvider.ShowIndeterminateProgress(Strings.Lab_CleaningUp)) { TestTask?.Wait(); Ser_Server.StopServer(); } });
        base.Dispose(disposing);
    }

    /// <summary>
    /// Collects the safety check messages; an empty list means no problem was found.
    /// </summary>
    protected class LabTestErrorResult
    {
        public List<string> Messages { get; set; } = [];
    }
}
