/*
 * Drives a load box's waveform generator from an Avalonia view. It loads the device's gain modes,
 * waveforms and frequency range into bindable lists, and lets the user pick per-phase run flags,
 * magnitudes and angles. It then sends start, set and stop requests through a client shared by
 * every call. Picking a voltage or current mode recomputes which phases are enabled and their
 * upper limits, and resets the run flags to match. Each device call holds a lock on the client and
 * runs on a worker task, and each reply's driving flag and drive phasors are copied back into
 * observable state. UpdateWfgOptionsAsync fills the mode tuples and waveform selections that
 * StartWfg later reads.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Input;

using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

using Tordenia.Products.LoadBox;
using Tordenia.Products.LoadBox.Model.Wfg;
using Tordenia.Products.LoadBox.Model.Wfg.Options;

using System.Collections.Generic;
using LoadBox=ObveDex.Products.LoadBox;
using Zaldefen.Mvvm.Services;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Products.LoadBox.Model.Wfg;
using ObveDex.Products.LoadBox.Model.Wfg.Options;
using ICommand = System.Windows.Input.ICommand;
using Zaldefen.Common.Math;
using Avalonia.Collections;
using ObveDex.Mvvm.Model;
using Zaldefen.Avalonia.Services;
using Zaldefen.Avalonia.Util;
using Zaldefen.Mvvm.Math;
using ObveDex.Model;
using Zaldefen.Common.Math.Accumulators;
using Zaldefen.Avalonia.Design;
using Zaldefen.Common.Util;

namespace ObveDex.Products.LoadBox.Apps.Configurator.ViewModels
{
    public partial class WfgControlViewModel : ViewModelBase
    {
        private static readonly TimeSpan PollTimeShort = TimeSpan.FromSeconds(2.5);
        private static readonly TimeSpan PollTimeLong = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Shared device connection. Every call on it is made inside lock (client), so requests
        /// from concurrent worker tasks never overlap on the connection.
        /// </summary>
        private readonly ILoadBoxClient client;

        /// <summary>
        /// Raised only when IsRunning actually changes. A null (request pending) state is reported
        /// as true.
        /// </summary>
        public event EventHandler<bool>? IsRunningChanged;

        public ICommand StartWfgCommand { get; }
        public ICommand StopWfgCommand { get; }
        public ICommand SetWfgCommand { get; }
        public ICommand ResetAllAnglesCommand { get; }
        public ICommand OffsetCurrentAnglesCommand { get; }

        /// <summary>
        /// Each tuple is (display name, mode index, limits). Index -1 marks the "Default" entry,
        /// which StartWfg sends to the device as null instead of a number.
        /// </summary>
        public AvaloniaList<Tuple<string, int, IWfgGainMode>> VoltageModes { get; } = new();
        public AvaloniaList<Tuple<string, int, IWfgGainMode>> CurrentModes { get; } = new();

        public GlobalLimitViewModel GlobalVoltage { get; } = new();
        public GlobalLimitViewModel GlobalCurrent { get; } = new();

        /// <summary>
        /// Three-state flag: false is stopped, true is driving, and null is a request in flight.
        /// Because the commands test == false or == true, null disables Start, Stop and Set until
        /// the device replies.
        /// </summary>
        private bool? isRunning = false;
        public bool? IsRunning
        {
            get => isRunning;
            private set
            {
                if (SetProperty(ref isRunning, value))
                {
                    // The three commands' CanExecute results depend on IsRunning, so they are
                    // re-queried whenever it changes. This setter is also reached from worker
                    // tasks.
                    this.SafeInvoke(() =>
                    {
                        (StartWfgCommand as IRelayCommand)?.NotifyCanExecuteChanged();
                        (StopWfgCommand as IRelayCommand)?.NotifyCanExecuteChanged();
                        (SetWfgCommand as IRelayCommand)?.NotifyCanExecuteChanged();
                    });

                    IsRunningChanged?.Invoke(this, value ?? true);
                }
            }
        }

        /// <summary>
        /// Per-phase voltage ceiling: the selected mode's AbsMaximum times OVERDRIVE_THRESHOLD, or
        /// 0 when no mode is selected. Written only by SetVmode.
        /// </summary>
        private readonly ObservablePhaseValueSet<double> vMax = new ObservablePhaseValueSet<double>();
        public IReadOnlyPhaseValueSet<double> VMax => vMax;

        /// <summary>
        /// A phase is enabled when the mode allows it. Phase 1 is also forced off while
        /// IsAsyncExternal is set.
        /// </summary>
        private readonly ObservablePhaseValueSet<bool> vEnable = new ObservablePhaseValueSet<bool>();
        public IReadOnlyPhaseValueSet<bool> VEnable => vEnable;

        /// <summary>
        /// Gets the run state for voltage
        /// </summary>
        public IPhaseValueSet<bool> VRun { get; } = new ObservablePhaseValueSet<bool>();

        /// <summary>
        /// Gets the selectable voltage waveforms
        /// </summary>
        private readonly IReadOnlyPhaseValueSet<ItemSelectViewModel<IWaveformDef>> vWaveforms
            = new PhaseValueSet<ItemSelectViewModel<IWaveformDef>>()
            {
                Phase1 = new ItemSelectViewModel<IWaveformDef>(),
                Phase2 = new ItemSelectViewModel<IWaveformDef>(),
                Phase3 = new ItemSelectViewModel<IWaveformDef>()
            };
        /// <summary>
        /// Each phase owns its own selector, but UpdateVoltageWaveforms fills all three with the
        /// same waveform list.
        /// </summary>
        public IReadOnlyPhaseValueSet<ItemSelectViewModel<IWaveformDef>> VWaveforms => vWaveforms;

        private readonly ObservablePhaseValueSet<double> iMax = new ObservablePhaseValueSet<double>();
        public IReadOnlyPhaseValueSet<double> IMax => iMax;

        private readonly ObservablePhaseValueSet<bool> iEnable = new ObservablePhaseValueSet<bool>();
        public IReadOnlyPhaseValueSet<bool> IEnable => iEnable;

        /// <summary>
        /// Gets the run state for current
        /// </summary>
        public IPhaseValueSet<bool> IRun { get; } = new ObservablePhaseValueSet<bool>();

        /// <summary>
        /// Gets the selectable current waveforms
        /// </summary>
        private readonly IReadOnlyPhaseValueSet<ItemSelectViewModel<IWaveformDef>> iWaveforms
            = new PhaseValueSet<ItemSelectViewModel<IWaveformDef>>()
            {
                Phase1 = new ItemSelectViewModel<IWaveformDef>(),
                Phase2 = new ItemSelectViewModel<IWaveformDef>(),
                Phase3 = new ItemSelectViewModel<IWaveformDef>()
            };
        public IReadOnlyPhaseValueSet<ItemSelectViewModel<IWaveformDef>> IWaveforms => iWaveforms;

        /// <summary>
        /// Drive phasors as last reported by the device. They are replaced on every start, stop,
        /// set or status reply that is not null.
        /// </summary>
        private readonly ObservablePhaseValueSet<Phasor> driveVoltage = new ObservablePhaseValueSet<Phasor>();
        public IReadOnlyPhaseValueSet<Phasor> DriveVoltage => driveVoltage;

        private readonly ObservablePhaseValueSet<Phasor> driveCurrent = new ObservablePhaseValueSet<Phasor>();
        public IReadOnlyPhaseValueSet<Phasor> DriveCurrent => driveCurrent;

        /// <summary>
        /// User-entered setpoints sent by SetWfg. They start balanced at 120 with phases 0, 120 and
        /// 240, the same angles ResetAllAngles restores.
        /// </summary>
        private readonly ObservablePhaseValueSet<ObservableMagPhase> inputVoltage = new ObservablePhaseValueSet<ObservableMagPhase>
        {
            Phase1 = new ObservableMagPhase(120, 0),
            Phase2 = new ObservableMagPhase(120, 120),
            Phase3 = new ObservableMagPhase(120, 240)
        };
        public IReadOnlyPhaseValueSet<ObservableMagPhase> InputVoltage => inputVoltage;

        private readonly ObservablePhaseValueSet<ObservableMagPhase> inputCurrent = new ObservablePhaseValueSet<ObservableMagPhase>
        {
            Phase1 = new ObservableMagPhase(2.5, 0),
            Phase2 = new ObservableMagPhase(2.5, 120),
            Phase3 = new ObservableMagPhase(2.5, 240)
        };
        public IReadOnlyPhaseValueSet<ObservableMagPhase> InputCurrent => inputCurrent;

        private bool isAsyncExternal;
        /// <summary>
        /// Changing this re-runs SetVmode with the current voltage mode, so phase 1's enable and
        /// run flags follow the new value at once.
        /// </summary>
        public bool IsAsyncExternal
        {
            get => isAsyncExternal;
            set => this.SetProperty(ref isAsyncExternal, value, () => SetVmode(VoltageMode?.Item3));

        }

        private Tuple<string, int, IWfgGainMode>? voltageMode;
        public Tuple<string, int, IWfgGainMode>? VoltageMode
        {
            get => voltageMode;
            // Selecting a mode, including the automatic first selection after a reload, recomputes
            // the voltage enable flags and limits and re-arms every enabled phase.
            set => this.SetProperty(ref voltageMode, value, () => SetVmode(value?.Item3));
        }

        private Tuple<string, int, IWfgGainMode>? currentMode;
        public Tuple<string, int, IWfgGainMode>? CurrentMode
        {
            get => currentMode;
            set => SetProperty(ref currentMode, value, () => SetImode(value?.Item3));
        }

        /// <summary>
        /// Degrees added to each voltage angle by OffsetCurrentAngles to get the current angle.
        /// </summary>
        [ObservableProperty]
        private double currentAngleOffset = 15;

        /// <summary>
        /// Defaults of 60 Hz within 45 to 65 apply until SetFrequencyOptions replaces them with the
        /// device's settings.
        /// </summary>
        private double frequency = 60;
        public double Frequency
        {
            get => frequency;
            set => SetProperty(ref frequency, value);
        }

        private double frequencyMinimum = 45;
        public double FrequencyMinimum
        {
            get => frequencyMinimum;
            private set => SetProperty(ref frequencyMinimum, value);
        }

        private double frequencyMaximum = 65;
        public double FrequencyMaximum
        {
            get => frequencyMaximum;
            private set => SetProperty(ref frequencyMaximum, value);
        }

        // Parameterless
        public WfgControlViewModel()
        {
            // Each command is wired to a worker-task wrapper. Start is allowed only while stopped;
            // Stop and Set only while driving.
            StartWfgCommand = new AsyncRelayCommand(StartWfgAsync, () => IsRunning == false);
            StopWfgCommand = new AsyncRelayCommand(StopWfgAsync, () => IsRunning == true);
            SetWfgCommand = new AsyncRelayCommand(SetWfgAsync, () => IsRunning == true);
            ResetAllAnglesCommand = new RelayCommand(ResetAllAngles);
            OffsetCurrentAnglesCommand = new RelayCommand(OffsetCurrentAngles);

            // A global value applies only the magnitude to all three phases; angles keep their
            // current values. For example, setting 230 makes every input voltage magnitude 230.
            GlobalVoltage.NotifySetValue += (_, x) =>
            {
                inputVoltage.Phase1.Magnitude = x;
                inputVoltage.Phase2.Magnitude = x;
                inputVoltage.Phase3.Magnitude = x;
            };

            GlobalCurrent.NotifySetValue += (_, x) =>
            {
                inputCurrent.Phase1.Magnitude = x;
                inputCurrent.Phase2.Magnitude = x;
                inputCurrent.Phase3.Magnitude = x;
            };

            // Sample modes fill the lists only for the designer preview. The voltage "Mode 2" has
            // phase 3 disabled, and the current "Mode 1" has phase 3 disabled, so the preview
            // shows disabled-phase styling.
            if (this.IsDesignMode())
            {
                #region Design Only Data
                var limitsVoltageDefault = new ChannelLimits()
                {
                    IsEnabled = true,
                    RmsMinimum = 0,
                    RmsMaximum = 277,
                    AbsMinimum = 0,
                    AbsMaximum = 285,
                };
                var voltageModeDefault = new WfgGainMode { Phase1 = limitsVoltageDefault, Phase2 = limitsVoltageDefault, Phase3 = limitsVoltageDefault };
                VoltageModes.Add(Tuple.Create<string, int, IWfgGainMode>("Default", -1, voltageModeDefault));
                VoltageModes.Add(Tuple.Create<string, int, IWfgGainMode>("Mode 0", 0, voltageModeDefault));
                var limitsVoltageMode1 = new ChannelLimits()
                {
                    IsEnabled = true,
                    RmsMinimum = 0,
                    RmsMaximum = 125,
                    AbsMinimum = 0,
                    AbsMaximum = 125 * 1.04,
                };
                VoltageModes.Add(Tuple.Create<string, int, IWfgGainMode>("Mode 1", 1,
                    new WfgGainMode { Phase1 = limitsVoltageMode1, Phase2 = limitsVoltageMode1, Phase3 = limitsVoltageMode1 }));
                var limitsVoltageMode2 = new ChannelLimits()
                {
                    IsEnabled = true,
                    RmsMinimum = 0,
                    RmsMaximum = 125,
                    AbsMinimum = 0,
                    AbsMaximum = 125 * 1.04,
                };
                var limitsVoltageDisabled = new ChannelLimits()
                {
                    IsEnabled = false,
                    RmsMinimum = 0,
                    RmsMaximum = 0,
                    AbsMinimum = 0,
                    AbsMaximum = 0,
                };

                VoltageModes.Add(Tuple.Create<string, int, IWfgGainMode>("Mode 2", 2,
                    new WfgGainMode { Phase1 = limitsVoltageMode2, Phase2 = limitsVoltageMode2, Phase3 = limitsVoltageDisabled }));

                var limitsCurrentDefault = new ChannelLimits()
                {
                    IsEnabled = true,
                    RmsMinimum = 0,
                    RmsMaximum = 5,
                    AbsMinimum = 0,
                    AbsMaximum = 5 * 1.05,
                };
                CurrentModes.Add(Tuple.Create<string, int, IWfgGainMode>("Default", -1,
                    new WfgGainMode { Phase1 = limitsCurrentDefault, Phase2 = limitsCurrentDefault, Phase3 = limitsCurrentDefault }));
                CurrentModes.Add(Tuple.Create<string, int, IWfgGainMode>("Mode 0", 0,
                    new WfgGainMode { Phase1 = limitsCurrentDefault, Phase2 = limitsCurrentDefault, Phase3 = limitsCurrentDefault }));
                var limitsCurrentMode1 = new ChannelLimits()
                {
                    IsEnabled = false,
                    RmsMinimum = 0,
                    RmsMaximum = 0,
                    AbsMinimum = 0,
                    AbsMaximum = 0,
                };
                CurrentModes.Add(Tuple.Create<string, int, IWfgGainMode>("Mode 1", 1,
                    new WfgGainMode { Phase1 = limitsCurrentDefault, Phase2 = limitsCurrentDefault, Phase3 = limitsCurrentMode1 }));


                #endregion

                // Assigning through the properties runs SetVmode and SetImode, so the design
                // preview gets its enable flags and limits too.
                VoltageMode = VoltageModes.FirstOrDefault();
                CurrentMode = CurrentModes.FirstOrDefault();

                foreach (var ph in Enum.GetValues<PhaseIndex>())
                {
                    vWaveforms[ph].Selection = vWaveforms[ph].FirstOrDefault();
                    iWaveforms[ph].Selection = iWaveforms[ph].FirstOrDefault();
                }
            }
        }

        // WFG Client
        public WfgControlViewModel(ILoadBoxClient client) : this()
        {
            this.client = client;
        }

        /// <summary>
        /// Blocking load of the device limits, called from a worker task by UpdateWfgOptionsAsync.
        /// The device call happens under the client lock, and all list and property updates are
        /// then posted through SafeInvoke.
        /// </summary>
        private void UpdateWfgOptions()
        {
            IWfgOptions opts;
            lock (client)
            {
                opts = client.GetWfgLimits();
            }

            // The mode and waveform lists are bound to the view, so they are rebuilt on the UI
            // thread.
            this.SafeInvoke(() =>
            {

            VoltageModes.Clear();
            CurrentModes.Clear();

            // Frequency is reset to the device default here, so a user-typed frequency does not
            // survive a reload.
            SetFrequencyOptions(opts.FrequencySettings);

            // "Default" always sits first with index -1. The advanced modes follow with their list
            // positions as indexes, so a device with two advanced voltage modes yields Default,
            // Mode 0 and Mode 1.
            VoltageModes.Add(Tuple.Create<string, int, IWfgGainMode>("Default", -1, opts.DefaultVoltage));
            CurrentModes.Add(Tuple.Create<string, int, IWfgGainMode>("Default", -1, opts.DefaultCurrent));

            for (int x = 0; x < opts.AdvancedVoltage.Count; x++)
            {
                VoltageModes.Add(Tuple.Create<string, int, IWfgGainMode>($"Mode {x}", x, opts.AdvancedVoltage[x]));
            }
            for (int x = 0; x < opts.AdvancedCurrent.Count; x++)
            {
                CurrentModes.Add(Tuple.Create<string, int, IWfgGainMode>($"Mode {x}", x, opts.AdvancedCurrent[x]));
            }

            // Clearing the lists does not clear the selection, so the first entry is selected
            // explicitly. That is always "Default", and selecting it triggers SetVmode and
            // SetImode.
            VoltageMode = VoltageModes.FirstOrDefault();
            CurrentMode = CurrentModes.FirstOrDefault();

            UpdateVoltageWaveforms(opts.VoltageWaveforms);
            UpdateCurrentWaveforms(opts.CurrentWaveforms);
            });
        }

        /// <summary>
        /// The progress dialog stays open until the worker task finishes, because the using
        /// declaration disposes it only when this method returns after the await.
        /// </summary>
        public async Task UpdateWfgOptionsAsync()
        {
            using var dlgHandle = PopupWindowDialogService.Instance.ShowIndeterminateProgress("Loading WFG Limits...");
            await Task.Run(UpdateWfgOptions);
        }

        /// <summary>
        /// Blocking start sequence: the six selected waveform names are sent first, then the phase
        /// masks and mode indexes are sent with the start request. Each step takes the lock
        /// separately.
        /// </summary>
        public void StartWfg()
        {
            // update waveforms
            lock (client)
            {
                client.SetWfgAnsiWaveforms(
                    VWaveforms.Phase1.Selection.Name,
                    VWaveforms.Phase2.Selection.Name,
                    VWaveforms.Phase3.Selection.Name,
                    IWaveforms.Phase1.Selection.Name,
                    IWaveforms.Phase2.Selection.Name,
                    IWaveforms.Phase3.Selection.Name);
            }

            // update run states

            PhaseSet voltagePhases = PhaseSet.None;
            // Phase A voltage is never requested while IsAsyncExternal is set, even if its run
            // flag is still true.
            if (VRun.Phase1 && IsAsyncExternal == false) voltagePhases |= PhaseSet.A;
            if (VRun.Phase2) voltagePhases |= PhaseSet.B;
            if (VRun.Phase3) voltagePhases |= PhaseSet.C;

            PhaseSet currentPhases = PhaseSet.None;
            if (IRun.Phase1) currentPhases |= PhaseSet.A;
            if (IRun.Phase2) currentPhases |= PhaseSet.B;
            if (IRun.Phase3) currentPhases |= PhaseSet.C;

            // Null disables all three commands while the request is outstanding.
            IsRunning = null;
            IWfgDrive? wfgState = null;
            lock (client)
            {
                // Mode index -1 (Default) becomes null, and any other index is passed as is. For
                // example, "Mode 1" sends 1.
                wfgState = client.WfgStart(Frequency,
               IsAsyncExternal,
               VoltageMode.Item2 >= 0 ? VoltageMode.Item2 : null,
               voltagePhases,
               CurrentMode.Item2 >= 0 ? CurrentMode.Item2 : null,
               currentPhases);
            }
            // With a null reply IsRunning stays null, so the commands stay disabled until a later
            // reply sets it.
            if (wfgState is not null)
            {
                IsRunning = wfgState.IsDriving;
                driveVoltage.Copy(wfgState.Voltage);
                driveCurrent.Copy(wfgState.Current);
            }
        }

        public Task StartWfgAsync()
        {
            return Task.Run(StartWfg);
        }

        /// <summary>
        /// Same pending-state and reply handling as StartWfg, but for the stop request.
        /// </summary>
        public void StopWfg()
        {
            IsRunning = null;
            IWfgDrive? wfgState = null;
            lock (client)
            {
                wfgState = client.WfgStop();
            }
            if (wfgState is not null)
            {
                IsRunning = wfgState.IsDriving;
                driveVoltage.Copy(wfgState.Voltage);
                driveCurrent.Copy(wfgState.Current);
            }
        }

        public Task StopWfgAsync()
        {
            return Task.Run(StopWfg);
        }

        /// <summary>
        /// Sends the current input magnitudes and angles for all phases. The command only permits
        /// this while driving.
        /// </summary>
        public void SetWfg()
        {
            IsRunning = null;
            IWfgDrive? wfgState = null;
            lock (client)
            {
                wfgState = client.WfgSet(InputVoltage, InputCurrent);
            }
            if (wfgState is not null)
            {
                IsRunning = wfgState.IsDriving;
                driveVoltage.Copy(wfgState.Voltage);
                driveCurrent.Copy(wfgState.Current);
            }

        }
        public Task SetWfgAsync()
        {
            return Task.Run(SetWfg);
        }

        /// <summary>
        /// Refreshes state from the device without passing through null first. Because of this,
        /// command availability changes only when the reported driving flag changes.
        /// </summary>
        public void UpdateWfgStatus()
        {
            IWfgDrive? wfgState = null;
            lock (client)
            {
                wfgState = client.WfgGet();
            }
            if (wfgState is not null)
            {
                IsRunning = wfgState.IsDriving;
                driveVoltage.Copy(wfgState.Voltage);
                driveCurrent.Copy(wfgState.Current);
            }
        }

        /// <summary>
        /// Restores the balanced 0, 120 and 240 degree angles on both voltage and current;
        /// magnitudes are left unchanged.
        /// </summary>
        public void ResetAllAngles()
        {
            inputVoltage.Phase1.Phase = 0;
            inputCurrent.Phase1.Phase = 0;
            inputVoltage.Phase2.Phase = 120;
            inputCurrent.Phase2.Phase = 120;
            inputVoltage.Phase3.Phase = 240;
            inputCurrent.Phase3.Phase = 240;
        }

        public void OffsetCurrentAngles()
        {
            // Adds the offset and wraps the result into [0, 360). For example, 350 + 15 = 365
            // becomes 5, and 0 with an offset of -15 becomes 345.
            double fixAngle(double inputAngle)
            {
                inputAngle += CurrentAngleOffset;
                while (inputAngle >= 360) inputAngle -= 360;
                while (inputAngle < 0) inputAngle += 360;
                return inputAngle;
            }

            // Current angles are derived from the voltage angles, so any earlier current angles
            // are overwritten.
            inputCurrent.Phase1.Phase = fixAngle(InputVoltage.Phase1.Phase);
            inputCurrent.Phase2.Phase = fixAngle(InputVoltage.Phase2.Phase);
            inputCurrent.Phase3.Phase = fixAngle(InputVoltage.Phase3.Phase);
        }

        /// <summary>
        /// Gives every phase the same waveform choices and selects the first, or null if the device
        /// reported none.
        /// </summary>
        private void UpdateVoltageWaveforms(IEnumerable<IWaveformDef> vwaves)
        {
            foreach (var ph in Enum.GetValues<PhaseIndex>())
            {
                vWaveforms[ph].Clear();
                vWaveforms[ph].AddRange(vwaves);
                vWaveforms[ph].Selection = vWaveforms[ph].FirstOrDefault();
            }
        }

        private void UpdateCurrentWaveforms(IEnumerable<IWaveformDef> iwaves)
        {
            foreach (PhaseIndex ph in Enum.GetValues<PhaseIndex>())
            {
                iWaveforms[ph].Clear();
                iWaveforms[ph].AddRange(iwaves);
                iWaveforms[ph].Selection = iWaveforms[ph].FirstOrDefault();
            }
        }

        /// <summary>
        /// Min and max are set before the default frequency, so the range bound to the view is in
        /// place when the new value arrives.
        /// </summary>
        private void SetFrequencyOptions(IFrequencySettings hzOpts)
        {
            FrequencyMinimum = hzOpts.Minimum;
            FrequencyMaximum = hzOpts.Maximum;

            Frequency = hzOpts.DefaultFrequency;

        }

        /// <summary>
        /// A null mode disables every phase and sets every limit to 0. For example, an AbsMaximum
        /// of 130 gives a ceiling of 143.
        /// </summary>
        private void SetVmode(IWfgGainMode? mode)
        {
            vEnable.Phase1 = mode != null && mode.Phase1.IsEnabled && this.IsAsyncExternal == false;
            vMax.Phase1 = (mode?.Phase1.AbsMaximum ?? 0) * OVERDRIVE_THRESHOLD;

            vEnable.Phase2 = mode?.Phase2.IsEnabled ?? false;
            vMax.Phase2 = (mode?.Phase2.AbsMaximum ?? 0) * OVERDRIVE_THRESHOLD;

            vEnable.Phase3 = mode?.Phase3.IsEnabled ?? false;
            vMax.Phase3 = (mode?.Phase3.AbsMaximum ?? 0) * OVERDRIVE_THRESHOLD;

            // The global setter's limit is built from the three per-phase ceilings just computed.
            GlobalVoltage.Max = new Max(vMax.Phase1, vMax.Phase2, vMax.Phase3);

            // Run flags are overwritten to match the enable flags. Any phase the user had switched
            // off is therefore switched back on whenever the mode changes.
            VRun.Phase1 = VEnable.Phase1;
            VRun.Phase2 = VEnable.Phase2;
            VRun.Phase3 = VEnable.Phase3;
        }

        /// <summary>
        /// Same as SetVmode for current, but with no async-external exception on phase 1.
        /// </summary>
        private void SetImode(IWfgGainMode? mode)
        {
            iEnable.Phase1 = mode?.Phase1.IsEnabled ?? false;
            iMax.Phase1 = (mode?.Phase1.AbsMaximum ?? 0) * OVERDRIVE_THRESHOLD;

            iEnable.Phase2 = mode?.Phase2.IsEnabled ?? false;
            iMax.Phase2 = (mode?.Phase2.AbsMaximum ?? 0) * OVERDRIVE_THRESHOLD;

            iEnable.Phase3 = mode?.Phase3.IsEnabled ?? false;
            iMax.Phase3 = (mode?.Phase3.AbsMaximum ?? 0) * OVERDRIVE_THRESHOLD;

            GlobalCurrent.Max = new Max(iMax.Phase1, iMax.Phase2, iMax.Phase3);

            IRun.Phase1 = IEnable.Phase1;
            IRun.Phase2 = IEnable.Phase2;
            IRun.Phase3 = IEnable.Phase3;
        }

        /// <summary>
        /// Lets setpoints go 10 percent above the mode's absolute maximum.
        /// </summary>
        private const double OVERDRIVE_THRESHOLD = 1.1;

        public partial class GlobalLimitViewModel : ObservableObject
        {
            /// <summary>
            /// The toolkit generates Value and Max properties from these fields. Max is replaced by
            /// SetVmode or SetImode whenever a mode changes.
            /// </summary>
            [ObservableProperty]
            private double value;
            [ObservableProperty]
            private double max;

            public ICommand SetValueCommand
            {
                get;
            }


            /// <summary>
            /// Carries the value to apply. The owning view model subscribes to it to set all three
            /// phase magnitudes.
            /// </summary>
            public event EventHandler<double>? NotifySetValue;

            public GlobalLimitViewModel()
            {
                SetValueCommand = new RelayCommand(SetValue);
            }

            /// <summary>
            /// Raises the event with the field's value as currently bound. Nothing is sent to the
            /// device here; the new magnitudes reach it only on the next SetWfg.
            /// </summary>
            public void SetValue()
            {
                NotifySetValue?.Invoke(this, this.value);
            }
        }
    }
}
