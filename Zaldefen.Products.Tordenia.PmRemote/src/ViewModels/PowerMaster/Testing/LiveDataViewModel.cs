/*
 * Shows live readings from a meter-test provider for one primary and one secondary channel set,
 * and derives per-phase ratio, phase difference, power and distortion values for the view. Probe
 * masks and the site's service description decide which sets CalculateAvailableChannels offers in
 * the two selectors. The chosen pair picks the label sets that RunTestAsync copies in before it
 * starts the hotscreen. Each provider update passes through UpdateRegistrationValues to SetValues,
 * which fills the observable phase sets unless the display is paused. Save copies the latest
 * accepted frame into the open master test record, and RequestNavigateForward, Cleanup and Dispose
 * detach from the stream and stop it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using CsvHelper;
using CsvHelper.Configuration.Attributes;
using Microsoft.EntityFrameworkCore;
using CommunityToolkit.Mvvm.Input;
using Zaldefen.Avalonia.Design;
using Zaldefen.Avalonia.Util;
using Zaldefen.Common.Math;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities.Sites.Services;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Model;
using ObveDex.Mvvm.Model;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Models;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Messaging.Pm3302.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Services.Test;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Testing
{
    /// <summary>
    /// Overrides the test hooks of TestBaseViewModel (run, redo and the navigation and retest
    /// checks) for the live hotscreen.
    /// </summary>
    public class LiveDataViewModel : TestBaseViewModel
    {

        /// <summary>
        /// SetValues reads this pause flag. While it is true, incoming frames are dropped, so the
        /// screen and MeterData keep the last frame shown before the pause.
        /// </summary>
        private bool isStopped;
        /// <summary>
        /// Indicates wether the test is stopped or not
        /// </summary>
        public bool IsStopped
        {
            get => isStopped;
            set => SetProperty(ref isStopped, value);
        }
        /// <summary>
        /// Command to Update the Values Pairs
        /// </summary>
        public ICommand UpdatePairsCommand { get; }
        /// <summary>
        /// Command to start: Hotscreen -Toggle-
        /// </summary>
        public ICommand StartStopCommand { get; }
        /// <summary>
        /// Command to Save Test
        /// </summary>
        public ICommand SaveCommand { get; }
        /// <summary>
        /// Stop hotscreen. and start again if it was stopped.
        /// </summary>
        public void StartStop()
        {
            // This only pauses the display, because nothing here calls StartHotScreenAsync or
            // StopHotScreenAsync. The button text names the action the next press performs, so a
            // paused screen shows the restart label.
            if (IsStopped)
            {
                StartStopString = Strings.Btn_Stop;
                IsStopped = false;
            }
            else
            {
                StartStopString = Strings.Btn_Restart;
                IsStopped = true;
            }
        }
        /// <summary>
        /// Saves the test.
        /// </summary>
        public void Save()
        {
            // Without an open master test record nothing is saved. If MeterData is still null
            // because no frame has arrived, nothing is copied into the new entry. The record is
            // then built and stored through the shared dbCtx in one SaveChanges call.
            if (ToSaveTo != null)
            {
                var record = ToSaveTo.AddBasicMeterTest();
                if (MeterData == null)
                {

                }
                else
                {
                    // MeterData is the last frame SetValues accepted, so saving while paused
                    // stores exactly the readings on screen.
                    MeterData.CopyToRecord(record);
                }

                record.Build();
                dbCtx.SaveChanges();
            }
        }
        /// <summary>
        /// This is set from MasterTestSessionService.CurrentMasterTestRecord at construction. Save
        /// does nothing while it is null.
        /// </summary>
        public OpenMasterTestRecord ToSaveTo { get; set; }

        /// <summary>
        /// Represents the dictionary of possible selections of the hotScreen
        /// </summary>
        private static readonly IReadOnlyDictionary<PowerSet, IReadOnlyPhaseValueSet<PhaseDesignator>> defaultDesignators =
            new Dictionary<PowerSet, IReadOnlyPhaseValueSet<PhaseDesignator>>
            {
                {
                    PowerSet.PV, new PhaseValueSet<PhaseDesignator>
                    {
                        Phase1 = PhaseDesignator.PVa,
                        Phase2 = PhaseDesignator.PVb,
                        Phase3 = PhaseDesignator.PVc,
                    }
                },
                {
                    PowerSet.PI, new PhaseValueSet<PhaseDesignator>
                    {
                        Phase1 = PhaseDesignator.PIa,
                        Phase2 = PhaseDesignator.PIb,
                        Phase3 = PhaseDesignator.PIc,
                    }
                },
                {
                    PowerSet.SV, new PhaseValueSet<PhaseDesignator>
                    {
                        Phase1 = PhaseDesignator.SVa,
                        Phase2 = PhaseDesignator.SVb,
                        Phase3 = PhaseDesignator.SVc,
                    }
                },
                {
                    PowerSet.SI, new PhaseValueSet<PhaseDesignator>
                    {
                        Phase1 = PhaseDesignator.SIa,
                        Phase2 = PhaseDesignator.SIb,
                        Phase3 = PhaseDesignator.SIc,
                    }
                }
            };



        /// <summary>
        /// Maps each selectable power set to its three phase labels. RunTestAsync copies the
        /// entries for the chosen pair into the section labels. It starts as the static fixed
        /// labels, and SetService swaps in labels built from a service description, falling back to
        /// the static set when none is given.
        /// </summary>
        private IReadOnlyDictionary<PowerSet, IReadOnlyPhaseValueSet<PhaseDesignator>> designators =
            defaultDesignators;

        /// <summary>
        /// Supplies live frames through MeterDataUpdate and takes the hotscreen start and stop
        /// calls.
        /// </summary>
        private readonly I3302MeterTestProvider provider;

        /// <summary>
        /// The labels decide per phase whether a side exists and whether it is primary or voltage,
        /// which SetValues uses to null out or derive values. The value sets are what the view
        /// binds to.
        /// </summary>
        private readonly ObservablePhaseValueSet<PhaseDesignator> section1Labels = new();
        private readonly ObservablePhaseValueSet<Phasor?> section1Values = new();
        private readonly ObservablePhaseValueSet<PhaseDesignator> section2Labels = new();
        private readonly ObservablePhaseValueSet<Phasor?> section2Values = new();
        /// <summary>
        /// These hold the derived per-phase results. An entry is null when the chosen pair gives no
        /// value for that phase.
        /// </summary>
        private readonly ObservablePhaseValueSet<double?> ratio = new();
        private readonly ObservablePhaseValueSet<double?> deltaTheta = new();
        private readonly ObservablePhaseValueSet<double?> cosTheta = new();
        private readonly ObservablePhaseValueSet<double?> w = new();
        private readonly ObservablePhaseValueSet<double?> va = new();
        private readonly ObservablePhaseValueSet<double?> var = new();
        private readonly ObservablePhaseValueSet<double?> thd1 = new();
        private readonly ObservablePhaseValueSet<double?> thd2 = new();

        /// <summary>
        /// Optional CSV log. SetValues writes one row per frame only when dataLogger is non-null.
        /// </summary>
        private readonly TextWriter dataLoggerStream;
        private readonly CsvWriter dataLogger;

        /// <summary>
        /// Starts as the stop label because the display runs until the first StartStop press.
        /// </summary>
        public string startStopString = Strings.Btn_Stop;

        public LiveDataViewModel()
            : this(Singleton<DummyTestDb>.Instance, Singleton<DummyDialogService>.Instance,
                  Singleton<DummyPm3302Client>.Instance)
        {
            this.EnsureDesignMode();
            new PhaseValueSet<Phasor>();
            new PhaseValueSet<Phasor>();
            // Sample phasors for the designer: 120 in section 1 and 5 in section 2, each spaced
            // 120 degrees apart.
            section1Values.Phase1 = new Phasor(120.0, 0);
            section1Values.Phase2 = new Phasor(120.0, 120);
            section1Values.Phase3 = new Phasor(120.0, 240);
            section2Values.Phase1 = new Phasor(5.0, 0);
            section2Values.Phase2 = new Phasor(5.0, 120);
            section2Values.Phase3 = new Phasor(5.0, 240);
            // Marks every phase of all four probe sets as present before channels are computed.
            SetOptions(PhaseSet.A | PhaseSet.B | PhaseSet.C,
                PhaseSet.A | PhaseSet.B | PhaseSet.C,
                PhaseSet.A | PhaseSet.B | PhaseSet.C,
                PhaseSet.A | PhaseSet.B | PhaseSet.C);
        }

        public LiveDataViewModel(TordeniaDbContext dbCtx, IDialogService dialogProvider, I3302MeterTestProvider provider)
            : base(dbCtx, dialogProvider)
        {
            // The session state is read once here, so ToSaveTo and HasSiteSelected do not follow
            // later session changes unless set again.
            this.provider = provider;
            this.HasSiteSelected = MasterTestSessionService.SessionIsRunning;
            this.ToSaveTo = MasterTestSessionService.CurrentMasterTestRecord;

            // Secondary voltage and current labels are the starting pair, matching the SV and SI
            // defaults that CalculateAvailableChannels selects.
            section1Labels.Phase1 = PhaseDesignator.SVa;
            section1Labels.Phase2 = PhaseDesignator.SVb;
            section1Labels.Phase3 = PhaseDesignator.SVc;
            section2Labels.Phase1 = PhaseDesignator.SIa;
            section2Labels.Phase2 = PhaseDesignator.SIb;
            section2Labels.Phase3 = PhaseDesignator.SIc;
            SetDefaultService();
            StartStopCommand = new RelayCommand(StartStop);
            SaveCommand = new RelayCommand(Save);
        }


        public string StartStopString
        {
            get => startStopString;
            set => SetProperty(ref startStopString, value);
        }
        public bool HasSiteSelected
        {
            get => hasSiteSelected;
            set => SetProperty(ref hasSiteSelected, value);
        }

        /// <summary>
        /// Holds the last frame taken by SetValues. It is null until the first update arrives.
        /// </summary>
        public IMeterTestData MeterData { get; set; }
        private KeyValueSelectViewModel<string, PowerSet> primarySelector;
        public KeyValueSelectViewModel<string, PowerSet> PrimarySelector
        {
            get => primarySelector;
            private set
            {
                // Swapping selectors moves the SelectionChanged handler, so only the current
                // selector drives the secondary list.
                var oldSelection = primarySelector;
                if (SetProperty(ref primarySelector, value))
                {
                    if (oldSelection != null)
                    {
                        oldSelection.SelectionChanged -= PrimarySelector_SelectionChanged;
                    }

                    if (primarySelector != null)
                    {
                        // Replaying the current selection at once builds SecondarySelector. This
                        // matters because CalculateAvailableChannels calls SetValue on the new
                        // selector before assigning it, when no handler is attached yet, and then
                        // dereferences SecondarySelector.
                        primarySelector.SelectionChanged += PrimarySelector_SelectionChanged;
                        //rerun last primary selection.
                        PrimarySelector_SelectionChanged(primarySelector, primarySelector.Selection);
                    }
                }
            }
        }

        private KeyValueSelectViewModel<string, PowerSet> secondarySelector;
        public KeyValueSelectViewModel<string, PowerSet> SecondarySelector
        {
            get => secondarySelector;
            private set
            {
                // Copies the old selection into the new selector to keep the previous secondary
                // choice across rebuilds. When there was no old selector or selection, the new one
                // keeps its own default.
                var oldSelection = secondarySelector?.Selection;
                if (SetProperty(ref secondarySelector, value) && oldSelection is KeyValuePair<string, PowerSet> kvp)
                {
                    if (secondarySelector != null)
                        secondarySelector.Selection = kvp;
                }
            }
        }

        public IReadOnlyPhaseValueSet<PhaseDesignator> Section1Labels => section1Labels;
        public IReadOnlyPhaseValueSet<Phasor?> Section1Values => section1Values;
        public IReadOnlyPhaseValueSet<PhaseDesignator> Section2Labels => section2Labels;
        public IReadOnlyPhaseValueSet<Phasor?> Section2Values => section2Values;
        public IReadOnlyPhaseValueSet<double?> Ratio => ratio;
        public IReadOnlyPhaseValueSet<double?> DeltaTheta => deltaTheta;
        public IReadOnlyPhaseValueSet<double?> CosTheta => cosTheta;
        public IReadOnlyPhaseValueSet<double?> W => w;
        public IReadOnlyPhaseValueSet<double?> Va => va;
        public IReadOnlyPhaseValueSet<double?> Var => var;

        public IReadOnlyPhaseValueSet<double?> Thd1 => thd1;
        public IReadOnlyPhaseValueSet<double?> Thd2 => thd2;

        /// <summary>
        /// Bit masks of the phases that have a probe attached, per channel set, as supplied through
        /// SetOptions.
        /// </summary>
        private PhaseSet pvProbes;
        private PhaseSet piProbes;
        private PhaseSet svProbes;
        private PhaseSet siProbes;
        public PhaseSet PvProbes
        {
            get => pvProbes;
            private set => SetProperty(ref pvProbes, value);
        }

        public PhaseSet PiProbes
        {
            get => piProbes;
            private set => SetProperty(ref piProbes, value);
        }

        public PhaseSet SvProbes
        {
            get => svProbes;
            private set => SetProperty(ref svProbes, value);
        }

        public PhaseSet SiProbes
        {
            get => siProbes;
            private set => SetProperty(ref siProbes, value);
        }
        public bool FrstDataRecieved
        {
            get => firstDataRecieved;
            set
            {
                // The retest command is refreshed only on an actual change, since CanRetest reads
                // this flag. The setter is also reached from the provider's MeterDataUpdate
                // handler, and the notification goes through SafeInvoke.
                if (SetProperty(ref firstDataRecieved, value))
                {
                    if (this.RedoTestCommand is IRelayCommand command)
                    {
                        this.SafeInvoke(command.NotifyCanExecuteChanged);
                    }
                }
            }
        }

        public override Task RedoTestAsync()
        {
            // Clearing the flag first disables retest until a new frame arrives.
            FrstDataRecieved = false;
            return base.RedoTestAsync();
        }

        public override void SetMasterTestRecord(OpenMasterTestRecord mtr)
        {
            // The base call runs first because CalculateAvailableChannels reads MasterTestRecord
            // rather than mtr. A null mtr or missing description restores the fixed labels through
            // SetService.
            base.SetMasterTestRecord(mtr);
            SetService(mtr?.SiteVersion?.ServiceDescription);
            CalculateAvailableChannels();
        }

        public void SetService(ServiceDescription svc)
        {
            if (svc == null)
            {
                SetDefaultService();
                return;
            }

            // Builds labels from the service's meter voltage and current label sets. The first
            // PhaseDesignator argument is true for PV and PI, and the second is true for PV and
            // SV.
            designators = new Dictionary<PowerSet, IReadOnlyPhaseValueSet<PhaseDesignator>>
            {
                {
                    PowerSet.PV, new PhaseValueSet<PhaseDesignator>
                    {
                        Phase1 = new PhaseDesignator(true, true, svc.MeterVoltageLabels.Phase1),
                        Phase2 = new PhaseDesignator(true, true, svc.MeterVoltageLabels.Phase2),
                        Phase3 = new PhaseDesignator(true, true, svc.MeterVoltageLabels.Phase3),
                    }
                },
                {
                    PowerSet.PI, new PhaseValueSet<PhaseDesignator>
                    {
                        Phase1 = new PhaseDesignator(true, false, svc.MeterCurrentLabels.Phase1),
                        Phase2 = new PhaseDesignator(true, false, svc.MeterCurrentLabels.Phase2),
                        Phase3 = new PhaseDesignator(true, false, svc.MeterCurrentLabels.Phase3),
                    }
                },
                {
                    PowerSet.SV, new PhaseValueSet<PhaseDesignator>
                    {
                        Phase1 = new PhaseDesignator(false, true, svc.MeterVoltageLabels.Phase1),
                        Phase2 = new PhaseDesignator(false, true, svc.MeterVoltageLabels.Phase2),
                        Phase3 = new PhaseDesignator(false, true, svc.MeterVoltageLabels.Phase3),
                    }
                },
                {
                    PowerSet.SI, new PhaseValueSet<PhaseDesignator>
                    {
                        Phase1 = new PhaseDesignator(false, false, svc.MeterCurrentLabels.Phase1),
                        Phase2 = new PhaseDesignator(false, false, svc.MeterCurrentLabels.Phase2),
                        Phase3 = new PhaseDesignator(false, false, svc.MeterCurrentLabels.Phase3),
                    }
                }
            };
        }

        private void SetDefaultService()
        {
            designators = defaultDesignators;
        }

        public void SetOptions(PhaseSet pv, PhaseSet sv, PhaseSet pi, PhaseSet si)
        {
            // Note the parameter order pv, sv, pi, si, so callers pass secondary voltage second.
            // The channel lists are recomputed at once.
            PvProbes = pv;
            PiProbes = pi;
            SvProbes = sv;
            SiProbes = si;

            CalculateAvailableChannels();
        }
        private void CalculateAvailableChannels()
        {
            // A mask of None always fails, even when required is None; otherwise every required
            // phase bit must be set. For example, has Phase1|Phase2 with required Phase1 gives
            // true, and has Phase1 with required Phase1|Phase3 gives false.
            static bool HasRequiredProbes(PhaseSet has, PhaseSet required)
            {
                return has != PhaseSet.None && ((has & required) == required);
            }

            // With a service description, primary sets also need a transformer-rated service,
            // while secondary sets only need their probes.
            var svc = this.MasterTestRecord?.SiteVersion?.ServiceDescription;
            if (svc != null)
            {
                canPv = svc.IsTransformerRated && HasRequiredProbes(PvProbes, svc.RequiredPrimaryVoltageProbes);
                canPi = svc.IsTransformerRated && HasRequiredProbes(PiProbes, svc.RequiredPrimaryCurrentProbes);

                canSv = HasRequiredProbes(SvProbes, svc.RequiredSecondaryVoltageProbes);
                canSi = HasRequiredProbes(SiProbes, svc.RequiredSecondaryCurrentProbes);
            }
            else
            {
                // Without a description, a set counts only when its mask equals PhaseSet.All.
                canPv = PvProbes == PhaseSet.All;
                canPi = PiProbes == PhaseSet.All;
                canSv = SvProbes == PhaseSet.All;
                canSi = SiProbes == PhaseSet.All;
            }
            // The primary list offers PV, SV and PI in that order, and SI is never a primary
            // choice.
            var newSelector = new KeyValueSelectViewModel<string, PowerSet>();
            if (canPv)
                newSelector.Add(Strings.Label_PrimaryVoltage, PowerSet.PV);

            if (canSv)
                newSelector.Add(Strings.Label_SecondaryVoltage, PowerSet.SV);

            if (canPi)
                newSelector.Add(Strings.Label_PrimaryCurrent, PowerSet.PI);
            
            // SV is preselected on the new selector before it is assigned.
            newSelector.SetValue(PowerSet.SV);

            PrimarySelector = newSelector;

            // By this point the PrimarySelector setter has built SecondarySelector. Selecting SI
            // here overrides any choice the SecondarySelector setter carried over.
            this.SecondarySelector.SetValue(PowerSet.SI);
        }

        /// <summary>
        /// Different combinations allowed in Hotscreen:
        /// PVSV, PVPI, PVSI, SVPI, SVSI, PISI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrimarySelector_SelectionChanged(object sender, KeyValuePair<string, PowerSet> e)
        {

            // The secondary options depend on the primary: PV allows SV, PI and SI; SV allows PI
            // and SI; PI allows only SI. Each option is also gated by its can flag, and the new
            // selector replaces the previous list.
            var newSelector = new KeyValueSelectViewModel<string, PowerSet>();
            if (canSv && e.Value == PowerSet.PV)
                newSelector.Add(Strings.Label_SecondaryVoltage, PowerSet.SV);
            if (canPi && e.Value != PowerSet.PI)
                newSelector.Add(Strings.Label_PrimaryCurrent, PowerSet.PI);
            if (canSi)
                newSelector.Add(Strings.Label_SecondaryCurrent, PowerSet.SI);

            SecondarySelector = newSelector;
        }
        private bool firstDataRecieved;
        /// <summary>
        /// CalculateAvailableChannels sets these availability flags, and the handler reads them
        /// when the primary selection changes.
        /// </summary>
        private bool canPv;
        private bool canPi;
        private bool canSv;
        private bool canSi;
        private bool hasSiteSelected;

        protected override async Task RunTestAsync()
        {
            FrstDataRecieved = false;

            // The status dialog is disposed in the finally block, even if subscribing, label
            // lookup or the start call throws.
            var dlg = dialogProvider.ShowTemporaryDialog(Strings.Status_HotscreenStart, string.Empty);
            try
            {
                // Subscribing before the start call means frames that arrive while
                // StartHotScreenAsync runs are not missed.
                provider.MeterDataUpdate += UpdateRegistrationValues;
                // The labels are fixed here for the run, with each selection's PowerSet picking
                // its entry from designators. A later selection or service change only affects the
                // next run.
                this.section1Labels.Copy(designators[this.primarySelector.Selection.Value]);
                this.section2Labels.Copy(designators[this.secondarySelector.Selection.Value]);
                // In design mode the device is not started, and the designer sample values remain.
                if (this.IsDesignMode() == false)
                {
                    await provider.StartHotScreenAsync(this.primarySelector.Selection.Value,
                        this.secondarySelector.Selection.Value);                        
                }
            }
            finally
            {
                dlg?.Dispose();
            }

        }

        private void UpdateRegistrationValues(object src, RegistrationDataUpdateMessage msg)
        {
            var data = msg.Content;
            // The flag is set even when a paused SetValues ignores the frame, so retest still
            // becomes available.
            SetValues(data);

            FrstDataRecieved = true;   
        }

        protected override async Task RequestNavigateForward()
        {
            var dlg = dialogProvider.ShowTemporaryDialog(Strings.Status_HotScreenStop, string.Empty);
            try
            {
                // Detaching first means no frame updates the screen while stopping. If
                // StopHotScreenAsync throws, navigation does not happen, but the dialog still
                // closes.
                provider.MeterDataUpdate -= UpdateRegistrationValues;
                await provider.StopHotScreenAsync();

                RaiseNavigateForward();
            }
            finally
            {
                dlg?.Dispose();
            }

        }

        protected override bool CanRetest()
        {
            return FrstDataRecieved;
        }

        protected override bool CanNavigateCancel()
        {
            // Cancel is blocked only while the test status is InProgress.
            return TestStatus != TestStatus.InProgress;
        }

        protected override bool CanNavigateForward()
        {
            return true;
        }

        protected void SetValues(IMeterTestData data)
        {
            // Paused frames are dropped before logging and before MeterData changes.
            if (isStopped)
                return;

            if (dataLogger != null && data != null)
            {
                // Any exception from building or writing the log row is caught and ignored, so the
                // display update below still runs.
                try
                {
                    var record = ConvertToRecord(data);
                    dataLogger.WriteRecord(record);
                    dataLogger.NextRecord();
                }
                catch (Exception)
                {
                }
            }

            this.MeterData = data;
          
            // Section 1 always shows the voltage slots of RmsValues and section 2 the current
            // slots. The labels only decide which phases are shown.
            var voltages = data.RmsValues.GetVoltages();
            var currents = data.RmsValues.GetCurrents();

            void calcPhase(PhaseIndex idx)
            {
                // A phase missing on either side clears every paired value, but THD is still set
                // further down for each side on its own.
                if (section1Labels[idx].Exists == false || section2Labels[idx].Exists == false)
                {
                    ratio[idx] = null;
                    deltaTheta[idx] = null;
                    cosTheta[idx] = null;
                    w[idx] = null;
                    va[idx] = null;
                    var[idx] = null;
                }
                else
                {
                    // Gives the magnitude ratio: 12000 over 120 gives 100. When section 1 is a
                    // current set the ratio is multiplied by 5.0, so 500 over 5 gives 500. A zero
                    // current magnitude yields an infinite or NaN double.
                    var voltmeterRatio = voltages[idx].Magnitude / currents[idx].Magnitude;
                    ratio[idx] = section1Labels[idx].IsVoltage ? voltmeterRatio : voltmeterRatio * 5.0;

                    // Normalised into the range -180 to 180. For example, voltage 10 and current
                    // 350 give -340, and adding 360 gives 20.
                    var deltaTheta = voltages[idx].Phase - currents[idx].Phase;

                    while (deltaTheta < -180)
                        deltaTheta += 360;
                    while (deltaTheta > 180)
                        deltaTheta -= 360;

                    this.deltaTheta[idx] = deltaTheta;

                    // The ratio is kept only for the same quantity on both sides (PV/SV or PI/SI),
                    // using the same voltage or current rule as above. Any other pair clears it.
                    if ((section1Labels[idx].IsPrimary != section2Labels[idx].IsPrimary) && (section1Labels[idx].IsVoltage == section2Labels[idx].IsVoltage))
                    {
                        //different primary, same type.
                        ratio[idx] = section1Labels[idx].IsVoltage ? voltmeterRatio : voltmeterRatio * 5.0;
                    }
                    else
                    {
                        ratio[idx] = null;
                    }

                    // Power values apply only to voltage and current on the same side (PV/PI or
                    // SV/SI) and are read straight from the frame. The mixed pairs PV/SI and SV/PI
                    // get only the phase difference.
                    if ((section1Labels[idx].IsPrimary == section2Labels[idx].IsPrimary) && (section1Labels[idx].IsVoltage != section2Labels[idx].IsVoltage))
                    {
                        //same primary, different type
                        cosTheta[idx] = data.PowerFactor[idx];
                        w[idx] = data.W[idx];
                        va[idx] = data.Va[idx];
                        var[idx] = data.Var[idx];
                    }
                    else
                    {
                        //not a power source
                        cosTheta[idx] = null;
                        w[idx] = null;
                        va[idx] = null;
                        var[idx] = null;
                    }
                }

                // Section 1 THD comes from Vthd and section 2 THD from Ithd, each depending only
                // on its own side's label.
                if (section1Labels[idx].Exists)
                {
                    thd1[idx] = data.Vthd[idx];
                }
                else
                {
                    thd1[idx] = null;
                }
                if (section2Labels[idx].Exists)
                {
                    thd2[idx] = data.Ithd[idx];
                }
                else
                {
                    thd2[idx] = null;
                }
            }

            // Walks the three phases in fixed order, and a phase shows null values wherever its
            // label does not exist.
            foreach (var idx in new[] { PhaseIndex.A, PhaseIndex.B, PhaseIndex.C })
            {
                section1Values[idx] = section1Labels[idx].Exists ? voltages[idx] : null;
                section2Values[idx] = section2Labels[idx].Exists ? currents[idx] : null;
                calcPhase(idx);
            }
        }

        public override void Cleanup()
        {
            try
            {
                // The stop call runs without being awaited, so Cleanup returns at once, and any
                // exception from stopping is discarded. The flag is written through its field, so
                // no command notification is raised.
                _ = Task.Run(async () =>
                {
                    try
                    {
                        this.firstDataRecieved = false;
                        await this.provider.StopHotScreenAsync();
                    }
                    catch
                    {
                    }
                });
            }
            catch
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // Detaching the handler on dispose stops the provider from calling into this instance
            // after it is disposed.
            if (disposing)
            {
                firstDataRecieved = false;
                provider.MeterDataUpdate -= UpdateRegistrationValues;
            }
        }

        /// <summary>
        /// Flattens all three phases of a frame into one log row, whatever pair is selected or
        /// whichever phases exist.
        /// </summary>
        private static LiveDataRecord ConvertToRecord(IMeterTestData data)
        {
            return new LiveDataRecord
            {
                V1Magnitude = data.RmsValues.V1.Magnitude,
                V1Phase = data.RmsValues.V1.Phase,
                I1Magnitude = data.RmsValues.I1.Magnitude,
                I1Phase = data.RmsValues.I1.Phase,
                V1Thd = data.Vthd.Phase1,
                I1Thd = data.Ithd.Phase1,
                V2Magnitude = data.RmsValues.V2.Magnitude,
                V2Phase = data.RmsValues.V2.Phase,
                I2Magnitude = data.RmsValues.I2.Magnitude,
                I2Phase = data.RmsValues.I2.Phase,
                V2Thd = data.Vthd.Phase2,
                I2Thd = data.Ithd.Phase2,
                V3Magnitude = data.RmsValues.V3.Magnitude,
                V3Phase = data.RmsValues.V3.Phase,
                I3Magnitude = data.RmsValues.I3.Magnitude,
                I3Phase = data.RmsValues.I3.Phase,
                V3Thd = data.Vthd.Phase3,
                I3Thd = data.Ithd.Phase3,
            };
        }

        /// <summary>
        /// Represents one CSV row, and by default CsvHelper uses the property names as column
        /// headers.
        /// </summary>
        public record LiveDataRecord
        {
            /// <summary>
            /// The timestamp is taken in UTC when the record is created and written with the "s"
            /// sortable pattern, which is date and time to the second without an offset.
            /// </summary>
            [Format("s")]
            public DateTimeOffset Timestamp { get; } = DateTimeOffset.UtcNow;
            public double V1Magnitude { get; init; }
            public double V1Phase { get; init; }
            public double I1Magnitude { get; init; }
            public double I1Phase { get; init; }
            public double V1Thd { get; init; }
            public double I1Thd { get; init; }
            public double V2Magnitude { get; init; }
            public double V2Phase { get; init; }
            public double I2Magnitude { get; init; }
            public double I2Phase { get; init; }
            public double V2Thd { get; init; }
            public double I2Thd { get; init; }
            public double V3Magnitude { get; init; }
            public double V3Phase { get; init; }
            public double I3Magnitude { get; init; }
            public double I3Phase { get; init; }
            public double V3Thd { get; init; }
            public double I3Thd { get; init; }
        }
    }
}
