/*
 * Editable view model for the WFG calibration table that also implements IWfgCalibrationTable, so
 * the same object can be handed straight to client.SetWfgCalibration when saving. Load fetches the
 * table from the admin client and copies it into a frequency child and into lists of per-gain-mode
 * voltage and current children; Save writes the edited values back. Every client call is
 * serialized by locking on the client object. IsLoaded starts false and only a successful load
 * sets it, so saving stays unavailable until data has come from the device. A built-in preset can
 * be copied over the current values without touching the device.
 */
using ObveDex.Products.LoadBox.Model.Wfg;
using ObveDex.Products.LoadBox.Model.Wfg.Calibration;
using CommunityToolkit.Mvvm.Input;
using System.Collections.Generic;
using System.Windows.Input;
using Zaldefen.Common.Math;
using Zaldefen.Mvvm.ViewModel;
using FrequencyCalibration = ObveDex.Products.LoadBox.Model.Wfg.Calibration.FrequencyCalibration;
using GainModeCalibration = ObveDex.Products.LoadBox.Model.Wfg.Calibration.GainModeCalibration;
using Zaldefen.Avalonia.Util;
using Tordenia.Products.LoadBox;
using WfgCalibrationTable = ObveDex.Products.LoadBox.Model.Wfg.Calibration.WfgCalibrationTable;
using ChannelLimits = ObveDex.Products.LoadBox.Model.Wfg.Options.ChannelLimits;
using Zaldefen.Avalonia.Services;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services.Dialog;
using Avalonia.Collections;
using ObveDex.Products.LoadBox.Apps.Configurator.ViewModels.Wfg.Calibration;

namespace ObveDex.Products.LoadBox.Apps.Configurator.ViewModels
{
    public class WfgCalibrationViewModel : SettingsViewModel, IWfgCalibrationTable
    {
        /// <summary>
        /// Built once by the static constructor: two current gain modes with identical limits
        /// (absolute 0 to 5.2, RMS 0 to 5) that differ only in phase, and two voltage gain modes,
        /// the second fully disabled.
        /// </summary>
        public static IWfgCalibrationTable PRESET_335V_DEFAULT { get; }

        static WfgCalibrationViewModel()
        {
            // This single instance with all-zero limits and IsEnabled false fills all three phases
            // of the second voltage gain mode.
            var disabledChannel = new ChannelCalibration()
            {
                Limits = new ChannelLimits()
                {
                    IsEnabled = false, AbsMinimum = 0, AbsMaximum = 0, RmsMinimum = 0, RmsMaximum = 0
                },
                Point = new Phasor()
                {
                    Magnitude = 0, Phase = 0
                }
            };

            // Frequency is bounded 45 to 65 with a default of 60.
            PRESET_335V_DEFAULT = new WfgCalibrationTable()
            {
                FrequencyCalibration = new FrequencyCalibration()
                {
                    Minimum = 45,
                    Maximum = 65,
                    DefaultFrequency = 60,
                    NcoFrequencyMhz = 19.661,
                },

                Currents = new GainModeCalibration[]
                {
                    new GainModeCalibration()
                    {
                        // The three phases of each current gain mode are identical; the first mode
                        // uses phase 12.4 and the second uses -1.67, both with magnitude 5.75.
                        Phase1 = new ChannelCalibration()
                        {    Limits = new ChannelLimits()
                            {
                                IsEnabled = true, AbsMinimum = 0, AbsMaximum = 5.2, RmsMinimum = 0, RmsMaximum = 5
                            },
                             Point = new Phasor()
                             {
                                 Magnitude = 5.75, Phase = 12.4
                             }
                        },
                        Phase2 = new ChannelCalibration()
                        {    Limits = new ChannelLimits()
                            {
                                IsEnabled = true, AbsMinimum = 0, AbsMaximum = 5.2, RmsMinimum = 0, RmsMaximum = 5
                            },
                             Point = new Phasor()
                             {
                                 Magnitude = 5.75, Phase = 12.4
                             }
                        },
                        Phase3 = new ChannelCalibration()
                        {    Limits = new ChannelLimits()
                            {
                                IsEnabled = true, AbsMinimum = 0, AbsMaximum = 5.2, RmsMinimum = 0, RmsMaximum = 5
                            },
                             Point = new Phasor()
                             {
                                 Magnitude = 5.75, Phase = 12.4
                             }
                        }
                    },
                    new GainModeCalibration()
                    {
                        Phase1 = new ChannelCalibration()
                        {    Limits = new ChannelLimits()
                            {
                                IsEnabled = true, AbsMinimum = 0, AbsMaximum = 5.2, RmsMinimum = 0, RmsMaximum = 5
                            },
                             Point = new Phasor()
                             {
                                 Magnitude = 5.75, Phase = -1.67
                             }
                        },
                        Phase2 = new ChannelCalibration()
                        {    Limits = new ChannelLimits()
                            {
                                IsEnabled = true, AbsMinimum = 0, AbsMaximum = 5.2, RmsMinimum = 0, RmsMaximum = 5
                            },
                             Point = new Phasor()
                             {
                                 Magnitude = 5.75, Phase = -1.67
                             }
                        },
                        Phase3 = new ChannelCalibration()
                        {    Limits = new ChannelLimits()
                            {
                                IsEnabled = true, AbsMinimum = 0, AbsMaximum = 5.2, RmsMinimum = 0, RmsMaximum = 5
                            },
                             Point = new Phasor()
                             {
                                 Magnitude = 5.75, Phase = -1.67
                             }
                        }
                    }
                },

                Voltages = new GainModeCalibration[]
                {
                    new GainModeCalibration()
                    {
                        // The first voltage gain mode allows an absolute maximum of 285 and an RMS
                        // maximum of 277, with calibration point magnitude 295 at phase 5.9.
                        Phase1 = new ChannelCalibration()
                        {    Limits = new ChannelLimits()
                            {
                                IsEnabled = true, AbsMinimum = 0, AbsMaximum = 285, RmsMinimum = 0, RmsMaximum = 277
                            },
                             Point = new Phasor()
                             {
                                 Magnitude = 295, Phase = 5.9
                             }
                        },
                        Phase2 = new ChannelCalibration()
                        {    Limits = new ChannelLimits()
                            {
                                IsEnabled = true, AbsMinimum = 0, AbsMaximum = 285, RmsMinimum = 0, RmsMaximum = 277
                            },
                             Point = new Phasor()
                             {
                                 Magnitude = 295, Phase = 5.9
                             }
                        },
                        Phase3 = new ChannelCalibration()
                        {    Limits = new ChannelLimits()
                            {
                                IsEnabled = true, AbsMinimum = 0, AbsMaximum = 285, RmsMinimum = 0, RmsMaximum = 277
                            },
                             Point = new Phasor()
                             {
                                 Magnitude = 295, Phase = 5.9
                             }
                        }
                    },
                    new GainModeCalibration()
                    {
                        Phase1 = disabledChannel,
                        Phase2 = disabledChannel,
                        Phase3 = disabledChannel
                    }
                },
            };
        }

        /// <summary>
        /// Only the constructor that takes a client sets this; Save, FactoryResetCal and Load all
        /// lock on it so their device calls never overlap.
        /// </summary>
        protected readonly ILoadBoxAdminClient client;

        public ICommand ClearPhaseOffsetsCommand { get; }
        public ICommand SetDefaultPm335vCommand { get; }
        public ICommand FactoryResetCalCommand { get; }

        /// <summary>
        /// The explicit IWfgCalibrationTable member returns this same child, so edits made through
        /// the view are what Save sends.
        /// </summary>
        public FrequencyCalibrationViewModel FrequencyCalibration { get; }
            = new FrequencyCalibrationViewModel();
        /// <summary>
        /// The lists are changed only inside Copy, and only through SafeInvoke, and are exposed
        /// read-only through Voltages and Currents.
        /// </summary>
        private readonly AvaloniaList<GainModeCalibrationViewModel> voltages = new AvaloniaList<GainModeCalibrationViewModel>();
        private readonly AvaloniaList<GainModeCalibrationViewModel> currents = new AvaloniaList<GainModeCalibrationViewModel>();

        private bool isLoaded;
        /// <summary>
        /// Only Load sets this, and only to true, so after the first successful load it stays true
        /// even if a later load returns null.
        /// </summary>
        public bool IsLoaded { get => isLoaded; private set => SetProperty(ref isLoaded, value); }

        IFrequencyCalibration IWfgCalibrationTable.FrequencyCalibration => FrequencyCalibration;

        public IReadOnlyList<GainModeCalibrationViewModel> Voltages => voltages;
        /// <summary>
        /// The explicit members expose the concrete child lists as interface lists, so this object
        /// serves as the table passed to the client.
        /// </summary>
        IReadOnlyList<IGainModeCalibration> IWfgCalibrationTable.Voltages => Voltages;

        public IReadOnlyList<GainModeCalibrationViewModel> Currents => currents;
        IReadOnlyList<IGainModeCalibration> IWfgCalibrationTable.Currents => Currents;

        public WfgCalibrationViewModel()
        {
            ClearPhaseOffsetsCommand = new RelayCommand(ClearPhaseOffsets);
            SetDefaultPm335vCommand = new RelayCommand(SetDefaultPm335v);
            FactoryResetCalCommand = new RelayCommand(FactoryResetCal);
            // SaveCommand comes from the base class; registering it against IsLoaded makes it
            // re-check CanSave when a load completes.
            RegisterCommandPropertyDependency(nameof(IsLoaded), SaveCommand);
        }

        /// <summary>
        /// Chains to the parameterless constructor so the commands and the Save dependency are set
        /// up before the client is stored.
        /// </summary>
        public WfgCalibrationViewModel(ILoadBoxAdminClient client) : this()
        {
            this.client = client;
        }

        protected override bool CanSave()
        {
            // Saving is allowed only when the base conditions hold and a table has been loaded
            // from the device.
            return base.CanSave() && IsLoaded;
        }

        public override void Save()
        {
            // The progress popup is disposed when the block exits, including on an exception; if
            // the client call throws, OnSettingsSaved is skipped.
            using (Zaldefen.Common.Util.Singleton<PopupWindowDialogService>.Instance
                .ShowIndeterminateProgress("Saving WFG calibration table..."))
            {
                lock (client)
                {
                    client.SetWfgCalibration(this);
                }
                OnSettingsSaved();
            }
        }

        public override void Reset()
        {
            // Resetting discards local edits by re-reading the table from the device.
            Load();
        }


        /// <summary>
        /// The device resets its own calibration first, and the reload then shows that result; no
        /// local values are sent.
        /// </summary>
        public void FactoryResetCal() {
            lock (client)
            {
                client.ResetWFGCalibration();
            }
            Load();
        }

        private void Load()
        {
            using (Zaldefen.Common.Util.Singleton<PopupWindowDialogService>.Instance
                .ShowIndeterminateProgress("Loading WFG calibration table..."))
            {
                IWfgCalibrationTable table;
                lock (client)
                {
                    // A null table leaves the current values and IsLoaded unchanged.
                    table = client?.GetWfgCalibration();
                }
                if (table != null)
                {
                    Copy(table);
                    IsLoaded = true;
                }
            }
        }

        public void SetDefaultPm335v()
        {
            // Only the local view models change; the preset reaches the device only when Save is
            // run.
            Copy(PRESET_335V_DEFAULT);
        }
		
        /// <summary>
        /// Only the phase of each calibration point is zeroed, across every voltage and current
        /// gain mode; magnitudes and limits keep their values.
        /// </summary>
        public void ClearPhaseOffsets()
        {
            foreach (var voltage in Voltages) {
                voltage.Phase1.Point.Phase = 0;
                voltage.Phase2.Point.Phase = 0;
                voltage.Phase3.Point.Phase = 0;
            }
            foreach (var current in Currents) {
                current.Phase1.Point.Phase = 0;
                current.Phase2.Point.Phase = 0;
                current.Phase3.Point.Phase = 0;
            }
        }

        private void Copy(IWfgCalibrationTable other)
        {
            // The frequency limits bound to the view clip one another, so they are set on the UI
            // thread too, in order.
            this.SafeInvoke(() => FrequencyCalibration.Copy(other.FrequencyCalibration));
            // Clearing both lists before the rebuild means a source with fewer gain modes leaves
            // no stale entries behind.
            this.SafeInvoke(() =>
            {
                voltages.Clear();
                currents.Clear();
            });

            // Index records each gain mode's position in the source list, so the second voltage
            // mode gets Index 1.
            int index = 0;
            foreach (var model in other.Voltages)
            {
                // Each child is created and filled off the UI thread, and only the add to the
                // bound list is marshalled through SafeInvoke.
                var vm = new GainModeCalibrationViewModel() { Index = index };
                vm.Copy(model);
                this.SafeInvoke(() => voltages.Add(vm));
                index++;
            }

            // The counter restarts so current gain modes are numbered from 0 independently of the
            // voltages.
            index = 0;
            foreach (var model in other.Currents)
            {
                var vm = new GainModeCalibrationViewModel() { Index = index };
                vm.Copy(model);
                this.SafeInvoke(() => currents.Add(vm));
                index++;
            }
        }
    }
}
