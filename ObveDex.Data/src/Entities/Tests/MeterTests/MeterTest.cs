using System;
using Newtonsoft.Json;
using ObveDex.Data.EfCore.Merge;
using ObveDex.Data.Common;
using ObveDex.Data.Entities.Tests.Files;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using ObveDex.Model;
using static ObveDex.Math.MeasurementMode;

namespace ObveDex.Data.Entities.Tests.MeterTests
{
    /// <summary>
	/// For master tests, this would be <see cref="OverallTest"/>,
	/// while for other test types, this would be <see cref="PhantomLoadTest"/>,
	/// <see cref="DemandIntervalTest"/>, or <see cref="CustomerLoadTest"/>.
	/// </summary>
    public class MeterTest : TestBase, ICopyable<MeterTest>
    {

        /// <summary>
        /// Phase-to-neutral indexed on phase number
        /// </summary>
		[Required, JsonProperty]
        public PhaseValueMapping<DbMagPhase> Voltage { get; internal set; } = new(() => new DbMagPhase());

        /// <summary>
        /// Indexed on phase number
        /// </summary>
		[Required, JsonProperty]
        public PhaseValueMapping<DbMagPhase> Current { get; internal set; } = new(() => new DbMagPhase());

        /// <summary>
        /// Indexed on phase number
        /// </summary>
		[Required, JsonProperty]
        public PhaseValueMapping<double> PowerFactor { get; internal set; } = new();

        /// <summary>
        /// Indexed on phase number
        /// </summary>
		[Required, JsonProperty]
        public PhaseValueMapping<double> Watts { get; internal set; } = new();

        /// <summary>
        /// Indexed on phase number
        /// </summary>
		[Required, JsonProperty]
        public PhaseValueMapping<double> Va { get; internal set; } = new();

        /// <summary>
        /// Indexed on phase number
        /// </summary>
		[Required, JsonProperty]
        public PhaseValueMapping<double> Var { get; internal set; } = new();

        /// <summary>
        /// Indexed on phase number
        /// </summary>
		[Required, JsonProperty]
        public PhaseValueMapping<double> Vthd { get; internal set; } = new();

        /// <summary>
        /// Indexed on phase number
        /// </summary>
		[Required, JsonProperty]
        public PhaseValueMapping<double> Ithd { get; internal set; } = new();

        public MeterTest()
        {
        }

        /// <summary>
        /// Returns a new record of the same concrete type, but the mappings, files and master
        /// record are shared by reference, not duplicated. A change made through the copy to
        /// Voltage, Watts or a file therefore shows up on the original too.
        /// </summary>
        public MeterTest CreateCopy()
        {
            // Subclasses must be checked before the fallback at the end, or they would come back
            // as a plain MeterTest. Any new subclass needs its own branch here, or it loses both
            // its type and its extra fields.
            if (this is CustomerLoadTest)
            {
                return new CustomerLoadTest
                {
                    Current = Current,
                    Finished = Finished,
                    Duration = Duration,
                    EnergyMode = EnergyMode,
                    ExternalPulseCount = ExternalPulseCount,
                    HarmonicFile = HarmonicFile,
                    HarmonicFileImportError = HarmonicFileImportError,
                    Created = Created,
                    Id = Id,
                    IMode = IMode,
                    ISys = ISys,
                    Ithd = Ithd,
                    Kt = Kt,
                    MasterTestRecord = MasterTestRecord,
                    NeutralCurrent = NeutralCurrent,
                    NeutralVoltage = NeutralVoltage,
                    Passed = Passed,
                    PercentRegistration = PercentRegistration,
                    PFMode = PFMode,
                    PfSys = PfSys,
                    PowerFactor = PowerFactor,
                    PulsesActual = PulsesActual,
                    PulsesExpected = PulsesExpected,
                    TestTime = TestTime,
                    UseInternalPulser = UseInternalPulser,
                    Va = Va,
                    VaMode = VaMode,
                    Var = Var,
                    VarMode = VarMode,
                    VarSys = VarSys,
                    VarSysMode = VarSysMode,
                    VaSys = VaSys,
                    VMode = VMode,
                    Voltage = Voltage,
                    VSys = VSys,
                    Vthd = Vthd,
                    WattMode = WattMode,
                    Watts = Watts,
                    WattSys = WattSys,
                    WaveformFile = WaveformFile,
                    WaveformFileImportError = WaveformFileImportError,
                    Frequency = Frequency // NOTE - not sure this is safe since we are copying the reference...should do a deep memberwise copy (or at least create a new PhaseValueMapping<double> and just copy the phases)
                };
            }
            // Besides the MeterTest fields, this copies the drive settings and group link. The
            // copy still points at the same TestGroup, yet it is not added to that group's Tests
            // collection.
            if (this is PhantomLoadTest)
            {
                var test = (this as PhantomLoadTest);
                return new PhantomLoadTest
                {
                    Current = Current,
                    Finished = Finished,
                    Duration = Duration,
                    EnergyMode = EnergyMode,
                    ExternalPulseCount = ExternalPulseCount,
                    HarmonicFile = HarmonicFile,
                    HarmonicFileImportError = HarmonicFileImportError,
                    Created = Created,
                    Id = Id,
                    IMode = IMode,
                    ISys = ISys,
                    Ithd = Ithd,
                    Kt = Kt,
                    MasterTestRecord = MasterTestRecord,
                    NeutralCurrent = NeutralCurrent,
                    NeutralVoltage = NeutralVoltage,
                    Passed = Passed,
                    PercentRegistration = PercentRegistration,
                    PFMode = PFMode,
                    PfSys = PfSys,
                    PowerFactor = PowerFactor,
                    PulsesActual = PulsesActual,
                    PulsesExpected = PulsesExpected,
                    TestTime = TestTime,
                    UseInternalPulser = UseInternalPulser,
                    Va = Va,
                    VaMode = VaMode,
                    Var = Var,
                    VarMode = VarMode,
                    VarSys = VarSys,
                    VarSysMode = VarSysMode,
                    VaSys = VaSys,
                    VMode = VMode,
                    Voltage = Voltage,
                    VSys = VSys,
                    Vthd = Vthd,
                    WattMode = WattMode,
                    Watts = Watts,
                    WattSys = WattSys,
                    WaveformFile = WaveformFile,
                    WaveformFileImportError = WaveformFileImportError,
                    Frequency = Frequency, // NOTE - not sure this is safe since we are copying the reference...should do a deep memberwise copy (or at least create a new PhaseValueMapping<double> and just copy the phases)

                    Phases = test.Phases,
                    TestGroup = test.TestGroup,
                    TestIndex = test.TestIndex,
                    Label = test.Label,
                    DriveCurrent = test.DriveCurrent,
                    DriveDeliver = test.DriveDeliver,
                    DrivePfLead = test.DrivePfLead,
                    DrivePowerFactor = test.DrivePowerFactor,
                    DriveRotation = test.DriveRotation,
                    DriveVoltage = test.DriveVoltage
                };
            }
            // Only IntervalIndex and TestGroup are copied on top of the shared MeterTest fields.
            if (this is CustomerDemandIntervalTest)
            {
                var test = (this as CustomerDemandIntervalTest);
                return new CustomerDemandIntervalTest
                {
                    Current = Current,
                    Finished = Finished,
                    Duration = Duration,
                    EnergyMode = EnergyMode,
                    ExternalPulseCount = ExternalPulseCount,
                    HarmonicFile = HarmonicFile,
                    HarmonicFileImportError = HarmonicFileImportError,
                    Created = Created,
                    Id = Id,
                    IMode = IMode,
                    ISys = ISys,
                    Ithd = Ithd,
                    Kt = Kt,
                    MasterTestRecord = MasterTestRecord,
                    NeutralCurrent = NeutralCurrent,
                    NeutralVoltage = NeutralVoltage,
                    Passed = Passed,
                    PercentRegistration = PercentRegistration,
                    PFMode = PFMode,
                    PfSys = PfSys,
                    PowerFactor = PowerFactor,
                    PulsesActual = PulsesActual,
                    PulsesExpected = PulsesExpected,
                    TestTime = TestTime,
                    UseInternalPulser = UseInternalPulser,
                    Va = Va,
                    VaMode = VaMode,
                    Var = Var,
                    VarMode = VarMode,
                    VarSys = VarSys,
                    VarSysMode = VarSysMode,
                    VaSys = VaSys,
                    VMode = VMode,
                    Voltage = Voltage,
                    VSys = VSys,
                    Vthd = Vthd,
                    WattMode = WattMode,
                    Watts = Watts,
                    WattSys = WattSys,
                    WaveformFile = WaveformFile,
                    WaveformFileImportError = WaveformFileImportError,
                    Frequency = Frequency, // NOTE - not sure this is safe since we are copying the reference...should do a deep memberwise copy (or at least create a new PhaseValueMapping<double> and just copy the phases)

                    IntervalIndex = test.IntervalIndex,
                    TestGroup = test.TestGroup,
                };
            }

            // The energy totals are copied on top of the shared MeterTest fields.
            if (this is OverallTest)
            {
                var test = (this as OverallTest);
                return new OverallTest
                {
                    Current = Current,
                    Finished = Finished,
                    Duration = Duration,
                    EnergyMode = EnergyMode,
                    ExternalPulseCount = ExternalPulseCount,
                    HarmonicFile = HarmonicFile,
                    HarmonicFileImportError = HarmonicFileImportError,
                    Created = Created,
                    Id = Id,
                    IMode = IMode,
                    ISys = ISys,
                    Ithd = Ithd,
                    Kt = Kt,
                    MasterTestRecord = MasterTestRecord,
                    NeutralCurrent = NeutralCurrent,
                    NeutralVoltage = NeutralVoltage,
                    Passed = Passed,
                    PercentRegistration = PercentRegistration,
                    PFMode = PFMode,
                    PfSys = PfSys,
                    PowerFactor = PowerFactor,
                    PulsesActual = PulsesActual,
                    PulsesExpected = PulsesExpected,
                    TestTime = TestTime,
                    UseInternalPulser = UseInternalPulser,
                    Va = Va,
                    VaMode = VaMode,
                    Var = Var,
                    VarMode = VarMode,
                    VarSys = VarSys,
                    VarSysMode = VarSysMode,
                    VaSys = VaSys,
                    VMode = VMode,
                    Voltage = Voltage,
                    VSys = VSys,
                    Vthd = Vthd,
                    WattMode = WattMode,
                    Watts = Watts,
                    WattSys = WattSys,
                    WaveformFile = WaveformFile,
                    WaveformFileImportError = WaveformFileImportError,
                    Frequency = Frequency, // NOTE - not sure this is safe since we are copying the reference...should do a deep memberwise copy (or at least create a new PhaseValueMapping<double> and just copy the phases)

                    WattHours = test.WattHours,
                    VaHours = test.VaHours,
                    VarHours = test.VarHours
                };
            }
            // A basic test has no fields of its own, only its type.
            if (this is BasicMeterTest)
            {
                return new BasicMeterTest
                {
                    Current = Current,
                    Finished = Finished,
                    Duration = Duration,
                    EnergyMode = EnergyMode,
                    ExternalPulseCount = ExternalPulseCount,
                    HarmonicFile = HarmonicFile,
                    HarmonicFileImportError = HarmonicFileImportError,
                    Created = Created,
                    Id = Id,
                    IMode = IMode,
                    ISys = ISys,
                    Ithd = Ithd,
                    Kt = Kt,
                    MasterTestRecord = MasterTestRecord,
                    NeutralCurrent = NeutralCurrent,
                    NeutralVoltage = NeutralVoltage,
                    Passed = Passed,
                    PercentRegistration = PercentRegistration,
                    PFMode = PFMode,
                    PfSys = PfSys,
                    PowerFactor = PowerFactor,
                    PulsesActual = PulsesActual,
                    PulsesExpected = PulsesExpected,
                    TestTime = TestTime,
                    UseInternalPulser = UseInternalPulser,
                    Va = Va,
                    VaMode = VaMode,
                    Var = Var,
                    VarMode = VarMode,
                    VarSys = VarSys,
                    VarSysMode = VarSysMode,
                    VaSys = VaSys,
                    VMode = VMode,
                    Voltage = Voltage,
                    VSys = VSys,
                    Vthd = Vthd,
                    WattMode = WattMode,
                    Watts = Watts,
                    WattSys = WattSys,
                    WaveformFile = WaveformFile,
                    WaveformFileImportError = WaveformFileImportError,
                    Frequency = Frequency // NOTE - not sure this is safe since we are copying the reference...should do a deep memberwise copy (or at least create a new PhaseValueMapping<double> and just copy the phases)
                };
            }

            // Fallback for MeterTest itself and for any subclass that has no branch above. For
            // those, the subclass-only fields are dropped.
            return new MeterTest
            {
                Current = Current,
                Finished = Finished,
                Duration = Duration,
                EnergyMode = EnergyMode,
                ExternalPulseCount = ExternalPulseCount,
                HarmonicFile = HarmonicFile,
                HarmonicFileImportError = HarmonicFileImportError,
                Created = Created,
                Id = Id,
                IMode = IMode,
                ISys = ISys,
                Ithd = Ithd,
                Kt = Kt,
                MasterTestRecord = MasterTestRecord,
                NeutralCurrent = NeutralCurrent,
                NeutralVoltage = NeutralVoltage,
                Passed = Passed,
                PercentRegistration = PercentRegistration,
                PFMode = PFMode,
                PfSys = PfSys,
                PowerFactor = PowerFactor,
                PulsesActual = PulsesActual,
                PulsesExpected = PulsesExpected,
                TestTime = TestTime,
                UseInternalPulser = UseInternalPulser,
                Va = Va,
                VaMode = VaMode,
                Var = Var,
                VarMode = VarMode,
                VarSys = VarSys,
                VarSysMode = VarSysMode,
                VaSys = VaSys,
                VMode = VMode,
                Voltage = Voltage,
                VSys = VSys,
                Vthd = Vthd,
                WattMode = WattMode,
                Watts = Watts,
                WattSys = WattSys,
                WaveformFile = WaveformFile,
                WaveformFileImportError = WaveformFileImportError,
                Frequency = Frequency // NOTE - not sure this is safe since we are copying the reference...should do a deep memberwise copy (or at least create a new PhaseValueMapping<double> and just copy the phases)
            };
        }

        /// <summary>
        /// Should be 100% ideally
        /// </summary>
		[Required, JsonProperty]
        public double PercentRegistration { get; internal set; }

        /// <summary>
        /// The calculated Pass or Fail result
        /// </summary>
		[Required, JsonProperty]
        public bool Passed { get; internal set; }

        /// <summary>
        /// When the test actually finished
        /// </summary>
		[Required, JsonProperty]
        public DateTimeOffset Finished { get; internal set; }

        /// <summary>
        /// How long the test took
        /// </summary>
		[Required, JsonProperty]
        public TimeSpan Duration { get; internal set; }

        /// <summary>
        /// Substitute pulser system returned by Tordenia but is not actually the meter test time
        /// </summary>
		[Required, JsonProperty]
        public TimeSpan TestTime { get; internal set; }

        /// <summary>
        /// How the energy is delivered
        /// </summary>
		[Required, JsonProperty]
        public EnergyMode EnergyMode { get; internal set; }

        /// <summary>
        /// Number of actual pulses received 
        /// </summary>
		[Required, JsonProperty]
        public double PulsesActual { get; internal set; }

        /// <summary>
        /// Number of expected pulses ideally
        /// </summary>
		[Required, JsonProperty]
        public double PulsesExpected { get; internal set; }

        /// <summary>
        /// Relationship between voltage and current and power
        /// </summary>
		[Required, JsonProperty]
        public double Kt { get; internal set; }

		/// <summary>
		/// Stored on its own, separate from PulsesActual, and copied straight from the builder.
		/// </summary>
		[Required, JsonProperty]
        public int ExternalPulseCount { get; internal set; }

        /// <summary>
        /// Available to both master and detail tests
        /// </summary>
		[Required, JsonProperty]
        public bool UseInternalPulser { get; internal set; }

        // The following properties store average totals, since the Pass/Fail status
        // is recalculated based on them...
        /// <summary>
        /// Average voltage
        /// </summary>
		[Required, JsonProperty]
        public double VSys { get; internal set; }
        /// <summary>
        /// Average current
        /// </summary>
		[Required, JsonProperty]
        public double ISys { get; internal set; }
        /// <summary>
        /// Voltage for the neutral
        /// </summary>
		[Required, JsonProperty]
        public double NeutralVoltage { get; internal set; }
        /// <summary>
        /// Current for the neutral
        /// </summary>
		[Required, JsonProperty]
        public double NeutralCurrent { get; internal set; }
        /// <summary>
        /// Averagepower factor
        /// </summary>
		[Required, JsonProperty]
        public double PfSys { get; internal set; }
        /// <summary>
        /// Average wattage
        /// </summary>
		[Required, JsonProperty]
        public double WattSys { get; internal set; }
        /// <summary>
        /// Average VA
        /// </summary>
		[Required, JsonProperty]
        public double VaSys { get; internal set; }
        /// <summary>
        /// Average VAR
        /// </summary>
		[Required, JsonProperty]
        public double VarSys { get; internal set; }
        /// <summary>
        /// Indexed on phase number
        /// </summary>
		[Required, JsonProperty]
        public PhaseValueMapping<double> Frequency { get; internal set; }

        /// <summary>
        /// Domain for calculating voltage
        /// </summary>
		[Required, JsonProperty]
        public Domain VMode { get; internal set; }
        /// <summary>
        /// Domain for calculating current
        /// </summary>
		[Required, JsonProperty]
        public Domain IMode { get; internal set; }
        /// <summary>
        /// Way to calculate power
        /// </summary>
		[Required, JsonProperty]
        public Math.MeasurementMode.Watt WattMode { get; internal set; }
        /// <summary>
        /// Way to calculate VA
        /// </summary>
		[Required, JsonProperty]
        public Va VaMode { get; internal set; }
        /// <summary>
        /// Way to calculate VAR
        /// </summary>
		[Required, JsonProperty]
        public Var VarMode { get; internal set; }
        /// <summary>
        /// Way to calculate VARh when VaMode &lt;&gt; VaMode.One
        /// </summary>
		[Required, JsonProperty]
        public VarSys VarSysMode { get; internal set; }
        /// <summary>
        /// Way to calculate power factor
        /// </summary>
		[Required, JsonProperty]
        public PowerFactor PFMode { get; internal set; }

        /// <summary>
        /// Flags a failed import of the harmonic data; it can be true even when HarmonicFile is
        /// null.
        /// </summary>
        [DefaultValue(false)]
        public virtual bool HarmonicFileImportError { get; set; }
        public virtual HarmonicFile? HarmonicFile { get; set; }

        [DefaultValue(false)]
        public virtual bool WaveformFileImportError { get; set; }
        public virtual WaveformFile? WaveformFile { get; set; }

        /// <summary>
        /// Mutable staging area for a meter test. The entity's setters are internal, so values are
        /// gathered here and written to the entity in PostBuild.
        /// </summary>
        public abstract class Builder<T> : TestBase.Builder<T>, IMutableBasicTestData
            where T: MeterTest
        {
            public double PercentRegistration { get; set; }

            public bool Passed { get; set; }

            public DateTimeOffset Finished { get; set; }

            public TimeSpan Duration { get; set; }

            public TimeSpan TestTime { get; set; }

            public EnergyMode EnergyMode { get; set; }

            public double PulsesActual { get; set; }

            public double PulsesExpected { get; set; }

            public double Kt { get; set; }


            public int ExternalPulseCount { get; set; }

            public bool UseInternalPulser { get; set; }

            public double NeutralVoltage { get; set; }

            public double NeutralCurrent { get; set; }

            public double VSys { get; set; }

            public double ISys { get; set; }

            public double PfSys { get; set; }

            public double WattSys { get; set; }

            public double VaSys { get; set; }

            public double VarSys { get; set; }

            public Domain VMode { get; set; }

            public Domain IMode { get; set; }

            public Math.MeasurementMode.Watt WattMode { get; set; }

            public Va VaMode { get; set; }

            public Var VarMode { get; set; }

            public VarSys VarSysMode { get; set; }

            public Math.MeasurementMode.PowerFactor PFMode { get; set; }

            /// <summary>
            /// Uses mutable phase values so that callers can fill in each phase before the build.
            /// PostBuild moves only phases 1 to 3 across.
            /// </summary>
            public PhaseValueMapping<MutableDbMagPhase> Voltage { get; set; } = new(() => new MutableDbMagPhase());

            public PhaseValueMapping<MutableDbMagPhase> Current { get; set; } = new(() => new MutableDbMagPhase());

            public MutablePhaseValueMapping<double> PowerFactor { get; set; } = new();

            public MutablePhaseValueMapping<double> Watts { get; set; } = new();

            public MutablePhaseValueMapping<double> Va { get; set; } = new();

            public MutablePhaseValueMapping<double> Var { get; set; } = new();

            public MutablePhaseValueMapping<double> Vthd { get; set; } = new();

            public MutablePhaseValueMapping<double> Ithd { get; set; } = new();

            public MutablePhaseValueMapping<double> Frequency { get; set; } = new();

            public HarmonicFile? HarmonicFile { get; set; }

            public WaveformFile? WaveformFile { get; set; }

            internal Builder()
                : base()
            {
            }

            /// <summary>
            /// The base PostBuild runs first so that the common TestBase fields are in place before
            /// the meter fields are written.
            /// </summary>
            protected override void PostBuild(T test)
            {
                base.PostBuild(test);

                test.PercentRegistration = PercentRegistration;
                test.Passed = Passed;
                test.Finished = Finished;
                test.Duration = Duration;
                test.TestTime = TestTime;
                test.EnergyMode = EnergyMode;
                test.PulsesActual = PulsesActual;
                test.PulsesExpected = PulsesExpected;
                test.Kt = Kt;
                test.ExternalPulseCount = ExternalPulseCount;
                test.UseInternalPulser = UseInternalPulser;
                // Frequency is assigned here and again further down. The later assignment wins,
                // but both give the same builder instance.
                test.Frequency = Frequency; // NOTE - not sure that we want to set a mutable phase value mapping on persistent class

                // A fresh mapping is built for voltage and current so the entity does not hold the
                // builder's mutable container. The phase objects inside are still the same
                // MutableDbMagPhase instances, and any phase beyond 3 is not carried over.
                test.Voltage = new PhaseValueMapping<DbMagPhase>() { Phase1 = Voltage.Phase1, Phase2 = Voltage.Phase2, Phase3 = Voltage.Phase3 };
                test.Current = new PhaseValueMapping<DbMagPhase>() { Phase1 = Current.Phase1, Phase2 = Current.Phase2, Phase3 = Current.Phase3 };
                test.NeutralVoltage = NeutralVoltage;
                test.NeutralCurrent = NeutralCurrent;
                // These mappings are handed over as the builder's own instances, so editing the
                // builder after Build also changes the entity.
                test.PowerFactor = PowerFactor;
                test.Watts = Watts;
                test.Va = Va;
                test.Var = Var;
                test.Vthd = Vthd;
                test.Ithd = Ithd;
                test.Frequency = Frequency;
                test.VSys = VSys;
                test.ISys = ISys;
                test.PfSys = PfSys;
                test.WattSys = WattSys;
                test.VaSys = VaSys;
                test.VarSys = VarSys;
                test.VMode = VMode;
                test.IMode = IMode;
                test.WattMode = WattMode;
                test.VaMode = VaMode;
                test.VarMode = VarMode;
                test.VarSysMode = VarSysMode;
                test.PFMode = PFMode;
                test.HarmonicFile = HarmonicFile;
                test.WaveformFile = WaveformFile;
            }
        }
    }
}
