/*
 * Drives one lab meter test run as a state machine whose context is itself, so every state reaches
 * the waveform generator, pulse-test provider, results list, selected meter and setup, and view
 * model through its ctx argument. The three states are held as single instances on the machine and
 * run in the order initialization, testing, idle. SetToSafeState and SaftyCheck give the states a
 * shared way to stop the hardware and to confirm that the meter socket board is usable.
 */
using Tordenia.Vsw.Service;
using Tordenia.Zera;
using Zaldefen.Common.StateMachine.Async;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Tests.Setups;
using Zaldefen.Products.Tordenia.PmRemote.Lab.MeterTest.StateMachine.States;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Lab;

namespace Zaldefen.Products.Tordenia.PmRemote.Lab.MeterTest.StateMachine
{
    public class LabMeterTestStateMachine : AsyncStateMachineBase<LabMeterTestStateMachine>
    {

        public IWFGUsageProvider WFG_Provider { get; set; }
        public ITestMachineProvider Test_Provider { get; set; }
        public List<LabMeterTestResult> Results { get; set; }
        public Meter SelectedMeter { get; set; }
        public PhantomLoadSetup SelectedSetup { get; set; }
        public WaveformPhaseMapping VoltageMapping { get; set; }
        public WaveformPhaseMapping CurrentMapping { get; set; }
        public NewLabAutoTestScreenViewModel ViewModel { get; set; }
        public bool SingleTestMode { get; set; }
        public LabMeterTestStateMachine(IWFGUsageProvider wfg_provider, ITestMachineProvider test_provider, List<LabMeterTestResult> results, Meter selectedMeter, PhantomLoadSetup setup, NewLabAutoTestScreenViewModel vm)
        {
            // States receive the machine as ctx, so Context has to be set before any state runs.
            Context = this;
            WFG_Provider = wfg_provider;
            Test_Provider = test_provider;
            Results = results;
            SelectedMeter = selectedMeter;
            SelectedSetup = setup;
            ViewModel = vm;
            // The socket board's COM port is a static value taken from application settings.
            VswControlService.VSWComPort = Settings.Default.TestBoard_VSW_COM;
        }
        /// <summary>
        /// Re-applies the COM port, stops the generator and then deactivates the socket. Each step
        /// swallows its own exception, so a failure in the first still lets the second run.
        /// </summary>
        public void SetToSafeState()
        {
            VswControlService.VSWComPort = Settings.Default.TestBoard_VSW_COM;
            try
            {
                WFG_Provider.StopWFG();
            }
            catch { }
            try
            {
                VswControlService.SetInactive();
            }
            catch { }
        }
        /// <summary>
        /// Collects socket problems as messages and returns null when there are none, so callers
        /// test for null rather than for an empty list.
        /// </summary>
        public LabTestErrorResult SaftyCheck()
        {
            LabTestErrorResult toRet = new LabTestErrorResult();




            try
            {
                if (!VswControlService.IsInValidTestStatus())
                {
                    toRet.Messages.Add("Error: Socket is in a bad state. Meter might have been removed.");
                }
            }
            catch (Exception)
            {
                toRet.Messages.Add("Error while attempting to communicate with the VSW Board.");
            }



            if (toRet.Messages.Count == 0)
                toRet = null;

            return toRet;
        }

        /// <summary>
        /// The hardware is put into a safe state before the base stop logic runs.
        /// </summary>
        protected override void OnForceStop()
        {
            SetToSafeState();
            base.OnForceStop();
        }
        public LabTest_TestingState TestingState { get; set; } = new LabTest_TestingState();
        public LabTest_IdleState IdleState { get; set; } = new LabTest_IdleState();
        public LabTest_InitializationState InitState { get; set; } = new LabTest_InitializationState();

        public class LabTestErrorResult
        {
            public List<string> Messages { get; set; } = [];
            /// <summary>
            /// Writes the header "Errors: " followed by each message, with every line ending in a
            /// newline.
            /// </summary>
            public string FormErrorMessage()
            {
                string toRet = "Errors: \n";
                foreach (string msg in Messages)
                {
                    toRet += $"{msg}\n";
                }
                return toRet;
            }
        }
    }
}
