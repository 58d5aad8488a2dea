/*
 * Tracks one run mode for a load box client and uses it to decide whether the burden controls, the
 * WFG controls and passthrough may run. Each child view model raises IsRunningChanged, and the
 * handlers switch Mode to WFG or BurdenAdd, or back to Avaliable; WFG transitions are also logged
 * with their duration. GetCapabilitiesAsync and UpdateStatus raise Mode out of Limited when their
 * calls succeed and drop it to Limited on any exception. SetDisabled forces Limited, keeps
 * IsEnabled false, and stops UpdateStatus from lifting Limited again.
 */
using Tordenia.Products.LoadBox;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Runtime;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.TordeniaDebug;

namespace ObveDex.Products.LoadBox.Apps.Configurator.ViewModels
{
    public class VcControlViewModel : FocusableViewModel
    {
        /// <summary>
        /// Both fields are static, so every instance shares them: the start time is written on a
        /// started transition and read on the next stopped one.
        /// </summary>
        private static DateTime start_wfg_time;
        private static bool last_wfg_status;
        public enum RunMode
        {
            Avaliable,
            WFG,
            BurdenAdd,
            Limited
        }
        /// <summary>
        /// Starting in Limited leaves IsEnabled and every CanRun flag false until capabilities load
        /// or a status poll succeeds.
        /// </summary>
        RunMode mode = RunMode.Limited;
        private readonly ILoadBoxClient client;
        private bool disabled = false;
        private bool isPassthroughEnabled;

        public ICommand EnablePassthroughCommand { get; }
        public ICommand DisablePassthroughCommand { get; }
        public WfgControlViewModel WfgControl { get; }
        public BurdenControlViewModel BurdenControl { get; }
        public RunMode Mode {
            get => mode;
            protected set {
                // Any mode other than Avaliable only clears the local passthrough flag and sends
                // nothing to the client; the notifications refresh bindings and the command
                // dependencies registered in the constructor.
                if (SetProperty(ref mode, value))
                {
                    if(value!= RunMode.Avaliable)
                        IsPassthroughEnabled = false;

                    OnPropertyChanged(nameof(IsEnabled));
                    OnPropertyChanged(nameof(CanRunWfg));
                    OnPropertyChanged(nameof(CanRunBurdenAdd));
                    OnPropertyChanged(nameof(CanRunPassthrough));
                }
            }
        }
        public bool IsPassthroughEnabled { get => isPassthroughEnabled; set => SetProperty(ref isPassthroughEnabled, value); }

        /// <summary>
        /// Limited and the disabled flag each force this to false.
        /// </summary>
        public bool IsEnabled => Mode != RunMode.Limited && !disabled;
        /// <summary>
        /// Each activity is allowed in Avaliable or in its own mode, so a running WFG keeps its
        /// controls usable for stopping while burden and passthrough are locked out.
        /// </summary>
        public bool CanRunWfg => Mode == RunMode.Avaliable || Mode == RunMode.WFG;
        public bool CanRunBurdenAdd => Mode == RunMode.Avaliable || Mode == RunMode.BurdenAdd;
        public bool CanRunPassthrough => Mode == RunMode.Avaliable;

        public VcControlViewModel(ILoadBoxClient client)
        {
            this.client = client;
            BurdenControl = new BurdenControlViewModel(client);
            WfgControl = new WfgControlViewModel(client);
            //Register and enable the event so the child models can trigger the App
            BurdenControl.IsRunningChanged += BurdenControl_IsRunningChanged;
            WfgControl.IsRunningChanged += WfgControl_IsRunningChanged;

            // Both commands re-check CanExecute when CanRunPassthrough or IsPassthroughEnabled
            // changes, so Enable is offered only while passthrough is off and Disable only while
            // it is on.
            EnablePassthroughCommand = RegisterCommandPropertyDependency(nameof(CanRunPassthrough),
                new AsyncRelayCommand(EnablePassthroughAsync, () => CanRunPassthrough && !IsPassthroughEnabled));
            DisablePassthroughCommand = RegisterCommandPropertyDependency(nameof(CanRunPassthrough),
                new AsyncRelayCommand(DisablePassthroughAsync, () => CanRunPassthrough && IsPassthroughEnabled));
            RegisterCommandPropertyDependency(nameof(IsPassthroughEnabled), EnablePassthroughCommand);
            RegisterCommandPropertyDependency(nameof(IsPassthroughEnabled), DisablePassthroughCommand);
        }

        /// <summary>
        /// Options load in order, burden first; an exception from either is swallowed and leaves
        /// Mode at Limited, and Avaliable is set only when both succeed.
        /// </summary>
        public async Task GetCapabilitiesAsync()
        {
            try
            {
                await BurdenControl.GetBurdenOptionsAsync();
                await WfgControl.UpdateWfgOptionsAsync();
                Mode = RunMode.Avaliable;
            }
            catch (Exception)
            {
                Mode = RunMode.Limited;
            }
        }

        private void WfgControl_IsRunningChanged(object sender, bool e)
        {
            // Logging runs before the mode change, so it sees the previous shared status.
            HandleStartStopTest(sender, e);
            Mode = e ? RunMode.WFG : RunMode.Avaliable;
        }

        private void HandleStartStopTest(object sender, bool e)
        {
            // Only a change of state is logged, and the static status starts false, so a first
            // stopped event logs nothing. A stop 150 seconds after the start appends a duration
            // such as 00:02:30 plus any fractional seconds.
            if (e != last_wfg_status)
            {
                string act_wfg_status = e ? "[ WFG Started ]" : "[ WFG Stopped ]";
                if (!e)
                { act_wfg_status += $"[Duration: {DateTime.Now - start_wfg_time}]"; }
                else
                { start_wfg_time = DateTime.Now; }

                LogFileService.EasyLog(this, act_wfg_status ?? "");
            }
            last_wfg_status = e;
        }

        private void BurdenControl_IsRunningChanged(object sender, bool e)
        {
            // Stopping a burden run returns to Avaliable whatever the mode was before.
            Mode = e ? RunMode.BurdenAdd : RunMode.Avaliable;
        }

        public void UpdateStatus()
        {
            // A poll that throws sets Limited; a successful one lifts Limited unless SetDisabled
            // was called.
            try
            {
                BurdenControl.UpdateBurdenStatus();
                WfgControl.UpdateWfgStatus();
                if (Mode == RunMode.Limited && !disabled)
                {
                    Mode = RunMode.Avaliable;
                }
            }
            catch
            {
                Mode = RunMode.Limited;
            }
        }

        public void SetDisabled()
        {
            // The flag is never cleared, but GetCapabilitiesAsync and the child events can still
            // set Mode away from Limited.
            disabled = true;
            Mode = RunMode.Limited;
        }

        protected override void Dispose(bool disposing)
        {
            // The base is disposed before the children, and the children only on the disposing
            // path.
            base.Dispose(disposing);
            if (disposing)
            {
                WfgControl.Dispose();
                BurdenControl.Dispose();
            } 
        }

        /// <summary>
        /// The synchronous variants block the calling thread on the client call and set the flag
        /// only if it returns without throwing.
        /// </summary>
        public void EnablePassthrough()
        {
            client.EnablePassthrough();
            IsPassthroughEnabled = true;
        }

        public async Task EnablePassthroughAsync()
        {
            // Runs the blocking client call on a worker thread, then sets IsPassthroughEnabled back
            // on the calling thread.
            await Task.Run(() => client.EnablePassthrough());
            IsPassthroughEnabled = true;
        }

        public void DisablePassthrough()
        {
            client.DisablePassthrough();
            IsPassthroughEnabled = false;
        }

        public async Task DisablePassthroughAsync()
        {
            // Mirrors EnablePassthroughAsync, clearing the flag once the worker call completes.
            await Task.Run(() => client.DisablePassthrough());
            IsPassthroughEnabled = false;
        }
    }
}
