/*
 * View model for one meter accuracy test on a three-phase service. SetMasterTestRecord must run
 * first: it takes the site's voltage and current assignments and derives display labels, the
 * phases that are present and which phases repeat an earlier one. Derived classes then push each
 * remote reading through UpdateRegistrationValues, which copies the whole IMeterTestData snapshot
 * into observable fields the screen binds to. Between readings, a Pulser counts TimeRemaining down
 * one second per pulse, and every changed TimeRemaining resyncs that pulser. ResetValues zeroes
 * the counters, the RMS values and the power and energy sets before the next run.
 */
using System;
using Zaldefen.Common.Threading;
using ObveDex.Model;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Tests;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Testing;
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities.Tests;
using CommunityToolkit.Mvvm.ComponentModel;
using Zaldefen.Mvvm.Services.Dialog;
using ObveDex.Mvvm.Model;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests
{
    public abstract partial class MeterTestViewModel : TestBaseViewModel, IMeterTestData
    {
        /// <summary>
        /// Needs the database context and dialog service only to pass them on to TestBaseViewModel.
        /// </summary>
        public MeterTestViewModel(TordeniaDbContext dbCtx, IDialogService dialogProvider) 
            : base(dbCtx, dialogProvider)
        {
            // Each pulse runs OnClockTick, and the pulser is stopped the first time it returns
            // false, so an override can end the countdown by returning false.
            clockTick.Pulse += (_, __ ) => { if (!OnClockTick()) clockTick.Stop();};
        }


        /// <summary>
        /// Must run before readings are shown, because the labels, phase definitions and presence
        /// flags below come only from the record's site version and otherwise keep their initial
        /// values.
        /// </summary>
        public override void SetMasterTestRecord(OpenMasterTestRecord mtr)
        {
            // The base class gets the record first, so anything it sets up is in place before the
            // derived label state is built.
            base.SetMasterTestRecord(mtr);
            var sitever = mtr.SiteVersion.ServiceDescription;
            // Each site voltage label is passed through GetSecondaryVoltage before it is stored,
            // and the currents through GetSecondaryCurrent on the next line.
            this.voltageLabels.Copy(sitever.MeterVoltageLabels, PhaseDesignator.GetSecondaryVoltage);
            this.currentLabels.Copy(sitever.MeterCurrentLabels, PhaseDesignator.GetSecondaryCurrent);
            // The false argument is passed to every one of these six label lookups, so voltages
            // and currents are labelled the same way.
            this.phaseLabels.V1 = PowerPhaseUtilities.GetAnsiVoltageLabel(sitever.MeterVoltageLabels.Phase1, false);
            this.phaseLabels.V2 = PowerPhaseUtilities.GetAnsiVoltageLabel(sitever.MeterVoltageLabels.Phase2, false);
            this.phaseLabels.V3 = PowerPhaseUtilities.GetAnsiVoltageLabel(sitever.MeterVoltageLabels.Phase3, false);
            this.phaseLabels.I1 = PowerPhaseUtilities.GetAnsiCurrentLabel(sitever.MeterCurrentLabels.Phase1, false);
            this.phaseLabels.I2 = PowerPhaseUtilities.GetAnsiCurrentLabel(sitever.MeterCurrentLabels.Phase2, false);
            this.phaseLabels.I3 = PowerPhaseUtilities.GetAnsiCurrentLabel(sitever.MeterCurrentLabels.Phase3, false);
            this.phaseDefinitions.V1 = sitever.MeterVoltageLabels.Phase1;
            this.phaseDefinitions.V2 = sitever.MeterVoltageLabels.Phase2;
            this.phaseDefinitions.V3 = sitever.MeterVoltageLabels.Phase3;
            this.phaseDefinitions.I1 = sitever.MeterCurrentLabels.Phase1;
            this.phaseDefinitions.I2 = sitever.MeterCurrentLabels.Phase2;
            this.phaseDefinitions.I3 = sitever.MeterCurrentLabels.Phase3;
            // A phase counts as present when either its voltage or its current definition is
            // non-zero; for example V2 = 0 and I2 = 0 makes Phase2 false.
            this.hasPhase.Phase1 = phaseDefinitions.V1 != 0 || phaseDefinitions.I1 != 0;
            this.hasPhase.Phase2 = phaseDefinitions.V2 != 0 || phaseDefinitions.I2 != 0;
            this.hasPhase.Phase3 = phaseDefinitions.V3 != 0 || phaseDefinitions.I3 != 0;
            // A phase is unique when no lower-numbered phase shares its definition, so if V1 and
            // V2 have the same definition, V2 is marked not unique. V1 and I1 are never compared
            // and keep their initial true.
            this.isPhaseUnique.V2 = phaseDefinitions.V1 != phaseDefinitions.V2;
            this.isPhaseUnique.I2 = phaseDefinitions.I1 != phaseDefinitions.I2;
            this.isPhaseUnique.V3 = phaseDefinitions.V1 != phaseDefinitions.V3 && phaseDefinitions.V2 != phaseDefinitions.V3;
            this.isPhaseUnique.I3 = phaseDefinitions.I1 != phaseDefinitions.I3 && phaseDefinitions.I2 != phaseDefinitions.I3;
        }


        /// <summary>
        /// Copies a complete snapshot, from Registration through frequency, so the screen reflects
        /// one reading as a whole; the phase sets are filled with Copy because the fields are
        /// readonly and hold the instances the view is bound to.
        /// </summary>
        protected void UpdateRegistrationValues(IMeterTestData data)
        {
            this.Registration = data.Registration;
            this.Passed = data.Passed;
            this.TimeElapsed = data.TimeElapsed;
            // Setting TimeRemaining here goes through its clamping setter and resyncs the pulser
            // whenever the remote value differs from the local countdown.
            this.TimeRemaining = data.TimeRemaining;
            this.PulsesExpected = data.PulsesExpected;
            this.PulsesRecieved = data.PulsesRecieved;
            this.rmsValues.Copy(data.RmsValues);
            this.powerFactor.Copy(data.PowerFactor);
            this.PowerFactorSystem = data.PowerFactorSystem;
            this.wh.Copy(data.Wh);
            this.WhSystem = data.WhSystem;
            this.vah.Copy(data.Vah);
            this.VahSystem = data.VahSystem;
            this.varh.Copy(data.Varh);
            this.VarhSystem = data.VarhSystem;
            this.w.Copy(data.W);
            this.WSystem = data.WSystem;
            this.va.Copy(data.Va);
            this.VaSystem = data.VaSystem;
            this.var.Copy(data.Var);
            this.VarSystem = data.VarSystem;
            this.i2h.Copy(data.I2h);
            this.I2hSystem = data.I2hSystem;
            this.v2h.Copy(data.V2h);
            this.V2hSystem = data.V2hSystem;
            this.vthd.Copy(data.Vthd);
            this.ithd.Copy(data.Ithd);
            this.frequency.Copy(data.Frequency);
        }


        /// <summary>
        /// The base class resets first, then this class zeroes the counters, the RMS values and the
        /// power, power factor and energy sets. Passed, I2h, V2h, THD and frequency keep their last
        /// values.
        /// </summary>
        public override void ResetValues()
        {
            base.ResetValues();
            this.Registration = 0;
            this.TimeElapsed = TimeSpan.Zero;
            // Assigning zero resyncs the pulser only if the countdown was not already zero.
            this.TimeRemaining = TimeSpan.Zero;
            this.PulsesExpected = 0;
            this.PulsesRecieved = 0;
            // Copying the library defaults keeps the bound instances alive, where replacing the
            // objects would leave the view pointing at the old ones.
            this.rmsValues.Copy(IReadOnlyPhasorArray.Default);
            this.powerFactor.Copy(IReadOnlyPhaseValueSet<double>.Default);
            this.PowerFactorSystem = 0;
            this.wh.Copy(IReadOnlyPhaseValueSet<double>.Default);
            this.WhSystem = 0;
            this.vah.Copy(IReadOnlyPhaseValueSet<double>.Default);
            this.VahSystem = 0;
            this.varh.Copy(IReadOnlyPhaseValueSet<double>.Default);
            this.VarhSystem = 0;
            this.w.Copy(IReadOnlyPhaseValueSet<double>.Default);
            this.WSystem = 0;
            this.va.Copy(IReadOnlyPhaseValueSet<double>.Default);
            this.VaSystem = 0;
            this.var.Copy(IReadOnlyPhaseValueSet<double>.Default);
            this.VarSystem = 0;
        }

        public ILoadTestSettings TestParameters 
        { 
            get => testSetup;
            set => SetProperty(ref testSetup, value);
        }
        /// <summary>
        /// Starts as a new MeterTestSetup, so the property is not null before a settings object is
        /// assigned.
        /// </summary>
        private ILoadTestSettings testSetup = new MeterTestSetup();


        /// <summary>
        /// Fixed at 0 because this test reports a single result and does not step through
        /// intervals.
        /// </summary>
        public int IntervalIndex { get => 0; }
        /// <summary>
        /// Get-only with no initializer, and the constructor shown does not assign it.
        /// </summary>
        public DateTimeOffset? IntervalStart { get; }

        public double Registration
        {
            get => registration;
            set => SetProperty(ref registration, value);
        }
        private double registration;


        public bool? Passed
        {
            get => passed;
            set => SetProperty(ref passed, value);
        }
        private bool? passed;


        public TimeSpan TimeElapsed
        {
            get => timeElapsed;
            set => SetProperty(ref timeElapsed, value);
        }
        private TimeSpan timeElapsed;


        /// <summary>
        /// Takes one second off per pulse: 00:00:03 becomes 00:00:02. At zero, 0 minus 1 s is
        /// clamped back to zero by the setter, and the returned comparison is made on that clamped
        /// value.
        /// </summary>
        protected virtual bool OnClockTick()
        {
            this.TimeRemaining = this.TimeRemaining - oneSecond;
            return this.TimeRemaining >= TimeSpan.Zero;
        }


        /// <summary>
        /// The setter clamps negative values to zero, so the countdown never shows below zero.
        /// </summary>
        public TimeSpan TimeRemaining
        {
            get => timeRemaining;
            set
            {
                if (value < TimeSpan.Zero)
                    value = TimeSpan.Zero;
                // ClockResync runs only when SetProperty reports a change, so assigning the same
                // value, such as zero again, does not resync the pulser.
                if (SetProperty(ref timeRemaining, value))
                    clockTick.ClockResync();
            }
        }
        private TimeSpan timeRemaining;


        public double PulsesExpected
        {
            get => pulsesExpected;
            set => SetProperty(ref pulsesExpected , value);
        }
        private double pulsesExpected;

        public double PulsesRecieved
        {
            get => pulsesRecieved;
            set => SetProperty(ref pulsesRecieved, value);
        }
        private double pulsesRecieved;



        #region Meter Recording Setups
        public IReadOnlyPhaseValueSet<PhaseDesignator> VoltageLabels { get => voltageLabels; }
        /// <summary>
        /// These designators are placeholders until SetMasterTestRecord copies the site's converted
        /// voltage labels over them.
        /// </summary>
        protected readonly ObservablePhaseValueSet<PhaseDesignator> voltageLabels = new ObservablePhaseValueSet<PhaseDesignator>()
        {
            Phase1 = PhaseDesignator.SVa,
            Phase2 = PhaseDesignator.SVb,
            Phase3 = PhaseDesignator.SVc
        };

        public IReadOnlyPhaseValueSet<PhaseDesignator> CurrentLabels { get => currentLabels; }
        protected readonly ObservablePhaseValueSet<PhaseDesignator> currentLabels = new ObservablePhaseValueSet<PhaseDesignator>()
        {
            Phase1 = PhaseDesignator.SIa,
            Phase2 = PhaseDesignator.SIb,
            Phase3 = PhaseDesignator.SIc
        };

        public IReadOnlyPhaseArray<string> PhaseLabels { get => phaseLabels; }
        /// <summary>
        /// Placeholder label strings, replaced by the ANSI labels built in SetMasterTestRecord.
        /// </summary>
        protected readonly ObservableThreePhaseArray<string> phaseLabels = new ObservableThreePhaseArray<string>()
        {
            V1 = "SVa",
            V2 = "SVb",
            V3 = "SVc",
            I1 = "SIa",
            I2 = "SIb",
            I3 = "SIc"
        };

        public IReadOnlyPhaseArray<bool> IsPhaseUnique { get => isPhaseUnique; }
        /// <summary>
        /// Starts with every phase unique; SetMasterTestRecord recomputes only V2, V3, I2 and I3.
        /// </summary>
        protected readonly ObservableThreePhaseArray<bool> isPhaseUnique = new ObservableThreePhaseArray<bool>()
        {
            V1 = true,
            V2 = true,
            V3 = true,
            I1 = true,
            I2 = true,
            I3 = true
        };

        public IReadOnlyPhaseArray<MeteredPhase> PhaseDefinitions { get => phaseDefinitions; }
        /// <summary>
        /// Placeholder definitions: each current starts with the same phase as its
        /// matching voltage, until the site's definitions are copied in.
        /// </summary>
        protected readonly ObservableThreePhaseArray<MeteredPhase> phaseDefinitions = new ObservableThreePhaseArray<MeteredPhase>()
        {
            V1 = MeteredPhase.A,
            V2 = MeteredPhase.B,
            V3 = MeteredPhase.C,
            I1 = MeteredPhase.A,
            I2 = MeteredPhase.B,
            I3 = MeteredPhase.C
        };

        public IReadOnlyPhaseValueSet<bool> HasPhase { get => hasPhase; }
        /// <summary>
        /// All three phases are present until SetMasterTestRecord sets the flags from the site's
        /// definitions.
        /// </summary>
        protected readonly ObservablePhaseValueSet<bool> hasPhase = new ObservablePhaseValueSet<bool>()
        {
            Phase1 = true,
            Phase2 = true,
            Phase3 = true
        };
        #endregion


        #region Meter Reading Values

        /// <summary>
        /// The per-phase collections are readonly and are only ever filled with Copy, so each
        /// binding stays attached to one instance for the life of the view model.
        /// </summary>
        public IReadOnlyPhasorArray RmsValues { get => rmsValues; }
        protected readonly ObservablePhasorArray rmsValues = new ObservablePhasorArray();

        public IReadOnlyPhaseValueSet<double> PowerFactor { get => powerFactor; }
        protected readonly ObservablePhaseValueSet<double> powerFactor = new ObservablePhaseValueSet<double>();

        /// <summary>
        /// Each System property holds the whole-system value next to the per-phase set above it and
        /// is set alongside it in UpdateRegistrationValues and ResetValues.
        /// </summary>
        public double PowerFactorSystem 
        { 
            get => powerFactorSystem; 
            set => SetProperty(ref powerFactorSystem, value); 
        }
        private double powerFactorSystem;


        public IReadOnlyPhaseValueSet<double> W { get => w; }
        protected readonly ObservablePhaseValueSet<double> w = new ObservablePhaseValueSet<double>();

        public double WSystem
        {
            get => wSystem;
            set => SetProperty(ref wSystem, value);
        }
        private double wSystem;


        public IReadOnlyPhaseValueSet<double> Va { get => va; }
        protected readonly ObservablePhaseValueSet<double> va = new ObservablePhaseValueSet<double>();

        public double VaSystem
        {
            get => vaSystem;
            set => SetProperty(ref vaSystem, value);
        }
        private double vaSystem;

        public IReadOnlyPhaseValueSet<double> Var { get => var; }
        protected readonly ObservablePhaseValueSet<double> var = new ObservablePhaseValueSet<double>();
        public double VarSystem
        {
            get => varSystem;
            set => SetProperty(ref varSystem, value);
        }
        private double varSystem;

        public IReadOnlyPhaseValueSet<double> Wh { get => wh; }
        protected readonly ObservablePhaseValueSet<double> wh = new ObservablePhaseValueSet<double>();

        public double WhSystem
        {
            get => whSystem;
            set => SetProperty(ref whSystem, value);
        }
        private double whSystem;

        public IReadOnlyPhaseValueSet<double> Vah { get => vah; }
        protected readonly ObservablePhaseValueSet<double> vah = new ObservablePhaseValueSet<double>();

        public double VahSystem
        {
            get => vahSystem;
            set => SetProperty(ref vahSystem, value);
        }
        private double vahSystem;


        public IReadOnlyPhaseValueSet<double> Varh { get => varh; }
        protected readonly ObservablePhaseValueSet<double> varh = new ObservablePhaseValueSet<double>();

        public double VarhSystem
        {
            get => varhSystem;
            set => SetProperty(ref varhSystem, value);
        }
        private double varhSystem;

        public IReadOnlyPhaseValueSet<double> I2h { get => i2h; }
        protected readonly ObservablePhaseValueSet<double> i2h = new ObservablePhaseValueSet<double>();

        public double I2hSystem
        {
            get => i2hSystem;
            set => SetProperty(ref i2hSystem, value);
        }
        private double i2hSystem;


        public IReadOnlyPhaseValueSet<double> V2h { get => v2h; }
        protected readonly ObservablePhaseValueSet<double> v2h = new ObservablePhaseValueSet<double>();

        public double V2hSystem
        {
            get => v2hSystem;
            set => SetProperty(ref v2hSystem, value);
        }
        private double v2hSystem;



        public IReadOnlyPhaseValueSet<double> Vthd { get => vthd; }
        protected readonly ObservablePhaseValueSet<double> vthd = new ObservablePhaseValueSet<double>();


        public IReadOnlyPhaseValueSet<double> Ithd { get => ithd; }
        protected readonly ObservablePhaseValueSet<double> ithd = new ObservablePhaseValueSet<double>();


        public IReadOnlyPhaseValueSet<double> Frequency { get => frequency; }
        protected readonly ObservablePhaseValueSet<double> frequency = new ObservablePhaseValueSet<double>();

        /// <summary>
        /// Shared step that OnClockTick subtracts on each pulse.
        /// </summary>
        protected static readonly TimeSpan oneSecond = TimeSpan.FromSeconds(1);
        /// <summary>
        /// Owned by this instance; the constructor wires its Pulse event, and the TimeRemaining
        /// setter resyncs it.
        /// </summary>
        protected readonly Pulser clockTick = new Pulser();
        #endregion


        double kt = 1.8;

        /// <summary>
        /// ObservableProperty makes the toolkit's source generator add a public property with
        /// change notification for each of these fields, which needs the class to be partial.
        /// </summary>
        [ObservableProperty] byte[] harmonicFile;
        [ObservableProperty] byte[] waveformFile;
    }
}
