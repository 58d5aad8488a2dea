/*
 * Runs the test points of the selected setup one after another. On entry it loads the settings and
 * result for CurrentTestIndex, builds voltage and current phase mappings from the meter form's
 * drive defaults, starts the waveform generator, and then sets up and starts the pulse test. Each
 * update polls the test status and copies live drive readings into the result. Once the finished
 * code arrives, it records registration and either moves to the next index or goes idle.
 */
using Tordenia.Vsw.Service;
using Tordenia.Zera;
using Zaldefen.Common.Math;
using Zaldefen.Common.StateMachine;
using Zaldefen.Common.StateMachine.Async;
using ObveDex.Data.Entities.Tests.Setups;
using ObveDex.Model;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services.Lab;

namespace Zaldefen.Products.Tordenia.PmRemote.Lab.MeterTest.StateMachine.States
{
    public class LabTest_TestingState : AsyncStateBase<LabMeterTestStateMachine>
    {
        /// <summary>
        /// Status codes returned by Test_Provider.GetTestStatus; -1 and 0 are also handled below
        /// but change nothing.
        /// </summary>
        const int TEST_FINISHED_STATUS_CODE = 3;
        const int WAITING_FOR_PULSE_STATUS_CODE = 1;
        const int TEST_RUNNING_STATUS_CODE = 2;
        /// <summary>
        /// Kept on this state instance between entries; AsyncOnUpdate advances it before
        /// re-entering for the next test point.
        /// </summary>
        public int CurrentTestIndex { get; set; }
        public PhantomLoadTestSettings CurrentSettings { get; set; }
        public LabMeterTestResult CurrentResult { get; set; }
        public DateTime StartTime { get; set; }
        private void GenerateWaveformPhaseMapping(int testIndex, LabMeterTestStateMachine context)
        {
            string meterform = context.SelectedMeter.LatestVersion.MeterForm.LabelName;
            // First throws if no drive-default entry's form text equals the meter form label.
            MeterTestDriveData driveData = LabMeterTestDriveDefaultService.MeterTestDriveData.First(c => c.Meter_Form.ToString() == meterform);
            PhantomLoadTestSettings settings = context.ViewModel.PhantomLoadSetup.Tests.ToList()[testIndex];
            // Counts the phases with a positive drive factor; these counts become
            // ActivePhaseCount, the divisor used when averaging live readings.
            double numberOfVoltagephases = 0;
            if (driveData.Va > 0)
                numberOfVoltagephases += 1;
            if (driveData.Vb > 0)
                numberOfVoltagephases += 1;
            if (driveData.Vc > 0)
                numberOfVoltagephases += 1;

            double numberOfCurrentPhases = 0;
            if (driveData.Ia > 0)
                numberOfCurrentPhases += 1;
            if (driveData.Ib > 0)
                numberOfCurrentPhases += 1;
            if (driveData.Ic > 0)
                numberOfCurrentPhases += 1;


            // Amplitude is the form's drive factor times the test voltage, so factor 1 at 120 V
            // gives 120; a zero factor leaves the phase inactive. Voltage A is the 0° reference.
            AmplitudePhasePair voltageA = new AmplitudePhasePair()
            {
                Amplitude = driveData.Va * (double)settings.Voltage,
                Phase = 0,
                Active = driveData.Va > 0
            };
            AmplitudePhasePair voltageB = new AmplitudePhasePair()
            {
                Amplitude = driveData.Vb * (double)settings.Voltage,
                Phase = driveData.Vb_Phase,
                Active = driveData.Vb > 0
            };
            AmplitudePhasePair voltageC = new AmplitudePhasePair()
            {
                Amplitude = driveData.Vc * (double)settings.Voltage,
                Phase = driveData.Vc_Phase,
                Active = driveData.Vc > 0
            };

            // Currents scale by the test current in the same way and start from the form's own
            // phase angles before the power-factor shift.
            AmplitudePhasePair currentA = new AmplitudePhasePair()
            {
                Amplitude = driveData.Ia * (double)settings.Current,
                Phase = driveData.Ia_Phase,
                Active = driveData.Ia > 0
            };
            AmplitudePhasePair currentB = new AmplitudePhasePair()
            {
                Amplitude = driveData.Ib * (double)settings.Current,
                Phase = driveData.Ib_Phase,
                Active = driveData.Ib > 0
            };
            AmplitudePhasePair currentC = new AmplitudePhasePair()
            {
                Amplitude = driveData.Ic * (double)settings.Current,
                Phase = driveData.Ic_Phase,
                Active = driveData.Ic > 0
            };
            currentA = AdjustForPowerFactor(currentA, settings);
            currentB = AdjustForPowerFactor(currentB, settings);
            currentC = AdjustForPowerFactor(currentC, settings);

            context.VoltageMapping = new WaveformPhaseMapping()
            {
                A_Phase = voltageA,
                B_Phase = voltageB,
                C_Phase = voltageC,
                ActivePhaseCount = numberOfVoltagephases
            };
            context.CurrentMapping = new WaveformPhaseMapping()
            {
                A_Phase = currentA,
                B_Phase = currentB,
                C_Phase = currentC,
                ActivePhaseCount = numberOfCurrentPhases
            };
        }

        /// <summary>
        /// Shifts the angle by acos(PowerFactor) in degrees, subtracting for leading and adding for
        /// lagging. With PF 0.5, acos gives 60°: a leading 0° current becomes -60°, which the loop
        /// turns into 300°, while lagging gives 60°. PF 1 leaves the angle unchanged.
        /// </summary>
        private AmplitudePhasePair AdjustForPowerFactor(AmplitudePhasePair pair, PhantomLoadTestSettings setting)
        {
            double phaseAdjust = Conversions.RadianToDegrees(Math.Acos(setting.PowerFactor));

            if (setting.PfLead)
                pair.Phase -= phaseAdjust;
            else
                pair.Phase += phaseAdjust;

            while (pair.Phase < 0)
                pair.Phase += 360;

            return pair;
        }

        private void SetupData(LabMeterTestStateMachine context)
        {

            GenerateWaveformPhaseMapping(CurrentTestIndex, context);
        }
        private void StartWFG(LabMeterTestStateMachine context)
        {
            // Frequency and stabilization time come from application settings; the energy mode
            // here is always active.
            context.WFG_Provider.StartWFG(context.VoltageMapping, context.CurrentMapping, Settings.Default.TestBoard_Freq, Settings.Default.Lab_Stabilization_Time, EnergyMode.Active);
        }
        /// <summary>
        /// Reads one drive sample, stores it on the result, then copies the derived averages,
        /// system power factor and elapsed time into the result.
        /// </summary>
        public void UpdateData(DateTime startTime, LabMeterTestStateMachine context)
        {
            DriveData driveData = context.WFG_Provider.GetDriveData();
            CurrentResult.DriveData = driveData;
            MeterTestData newState = ExtractDataFromDriveData(startTime, driveData, context);
            CurrentResult.Copy(newState);
        }
        public MeterTestData ExtractDataFromDriveData(DateTime start, DriveData data, LabMeterTestStateMachine context)
        {
            TimeSpan elapsed = DateTime.Now - start;

            // Summed phase readings divided by the active phase count give per-phase averages:
            // three voltages of 120 V sum to 360, and 360 divided by 3 gives 120.
            IPhasorArray drivePhasor = new PhasorArray()
            {
                VSys = data.Voltage.Sum() / context.VoltageMapping.ActivePhaseCount,
                ISys = data.Current.Sum() / context.CurrentMapping.ActivePhaseCount
            };
            return new MeterTestData()
            {
                RmsValues = drivePhasor,
                PowerFactorSystem = data.SysPf,
                TimeElapsed = elapsed
            };
        }
        public override void AsyncOnEnter(LabMeterTestStateMachine ctx)
        {
            // Settings and result are both picked by CurrentTestIndex, so Results has to line up
            // with the setup's tests.
            CurrentSettings = ctx.SelectedSetup.Tests.ToList()[CurrentTestIndex];
            CurrentResult = ctx.Results[CurrentTestIndex];
            SetupData(ctx);
            ctx.ViewModel.CanNavigateOut = false;
            CurrentResult.Status = Strings.Lab_StartingWFG;
            StartWFG(ctx);
            ctx.ViewModel.CanNavigateOut = true;
            TestSetupInfo testSetup = new TestSetupInfo()
            {
                Kt = ctx.SelectedMeter.LatestVersion.Kt,
                NumberOfPulses = CurrentSettings.Pulses
            };
            CurrentResult.Status = Strings.Lab_SettingUpTest;
            ctx.Test_Provider.SetupTest(testSetup);
            ctx.Test_Provider.StartTest();
            // Elapsed time in later updates is measured from here, after the test has been
            // started.
            StartTime = DateTime.Now;
            CurrentResult.Running();
        }

        public override void AsyncOnExit(LabMeterTestStateMachine ctx)
        {
            // Marks the current point finished, including when the state swaps to itself for the
            // next point.
            CurrentResult.Finished();
        }

        public override void AsyncOnStop(LabMeterTestStateMachine ctx)
        {
        }

        public override void AsyncOnUpdate(LabMeterTestStateMachine ctx)
        {

            switch (ctx.Test_Provider.GetTestStatus())
            {
                case WAITING_FOR_PULSE_STATUS_CODE:
                    CurrentResult.Status = Strings.Lab_WaitingForPulse;
                    break;
                case TEST_RUNNING_STATUS_CODE:
                    CurrentResult.Status = Strings.Lab_TestRunning;
                    break;
                case TEST_FINISHED_STATUS_CODE:
                    CurrentResult.Status = Strings.Lab_TestFinishingUp;
                    break;
                case -1:
                    break;
                case 0:
                    break;
            }

            // Any status other than the finished code only refreshes the live data.
            if (ctx.Test_Provider.GetTestStatus() != TEST_FINISHED_STATUS_CODE)
            {
                UpdateData(StartTime, ctx);
                return;
            }

            // The last readings are copied first, since Copy also overwrites Registration.
            UpdateData(StartTime, ctx);
            // GetResult is read only after the finished code has been seen.
            CurrentResult.Registration = CalculatePercentRegistrationFromPercentError(ctx.Test_Provider.GetResult());

            // If more test points remain and single-test mode is off, the index advances and this
            // state is re-entered; otherwise the machine goes idle, which stops the hardware and
            // saves. With 3 results, indexes 0 and 1 advance and index 2 goes idle.
            if (CurrentTestIndex < ctx.Results.Count - 1 && !ctx.SingleTestMode)
            {
                CurrentTestIndex++;
                ctx.SwapState(this);
            }
            else
                ctx.SwapState(ctx.IdleState);

        }

        /// <summary>
        /// Turns a percent error into percent registration: an error of -0.25 gives 99.75.
        /// </summary>
        double CalculatePercentRegistrationFromPercentError(double errorPercent)
        {
            return 100 + errorPercent;
        }


    }
}
