/*
 * Records one meter test within a component test group: the drive settings, the registration
 * result with pulse counts and Kt, and a snapshot of system and per-phase readings together with
 * the measurement modes used for them. Entity setters are internal except Comment and Weight, so
 * values come in through the nested Builder. The Builder supplies defaults for the mode
 * properties. Its PostBuild copies the Id, runs the base step, then copies each builder property
 * onto a same-named entity property by reflection. Most members are JSON-serialized, and
 * PropertyMap attributes tag TestGroup and Label for mapping.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Zaldefen.Common;
using ObveDex.Data.Common;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Sites.Services;
using ObveDex.Data.Services.Remap;
using static ObveDex.Math.MeasurementMode;
using ObveDex.Model;

namespace ObveDex.Data.Entities.Componants;
public class PrmMeterComponentTest : PrmComponentTest, IPrintableTest
{
    #region Meta

    /// <summary>
    /// ComponentType, ServiceType and MeterVersion carry no JsonProperty, unlike the members below,
    /// but the builder still copies them by name.
    /// </summary>
    public ComponentTypes ComponentType { get; internal set; }

    public virtual ServiceType ServiceType { get; internal set; }

    public virtual MeterVersion MeterVersion { get; internal set; }

    [JsonProperty] [PropertyMap(true)] public virtual PrmComponentTestGroup TestGroup { get; internal set; }


    [JsonProperty] public int TestIndex { get; internal set; }


    /// <summary>
    /// When the PropertyMap attribute is read, this value maps under the name TestLabel, not Label.
    /// </summary>
    [JsonProperty] [PropertyMap(mapTo: "TestLabel")] public string Label { get; internal set; }

    /// <summary>
    /// Nullable, so an unset drive voltage or current stays null instead of defaulting to zero like
    /// the plain doubles in this class.
    /// </summary>
    [JsonProperty] public double? DriveVoltage { get; internal set; }

    [JsonProperty] public double? DriveCurrent { get; internal set; }

    [JsonProperty] public bool DrivePfLead { get; internal set; }
    [JsonProperty] public PhaseRotation DriveRotation { get; internal set; }

    [JsonProperty] public bool DriveDeliver { get; internal set; }


    #endregion

    #region Results

    /// <summary>
    /// Starts at 1.0 on both the entity and the builder. The builder's value always overwrites the
    /// entity's during the build, so set it on the builder.
    /// </summary>
    [JsonProperty] public double DrivePowerFactor { get; internal set; } = 1.0;


    [JsonProperty] public double PercentRegistration { get; internal set; }

    [JsonProperty] public bool Passed { get; internal set; }

    [JsonProperty] public DateTimeOffset Finished { get; internal set; }

    [JsonProperty] public TimeSpan Duration { get; internal set; }

    [JsonProperty] public TimeSpan TestTime { get; internal set; }

    [JsonProperty] public EnergyMode EnergyMode { get; internal set; }

    [JsonProperty] public double PulsesActual { get; internal set; }

    [JsonProperty] public double PulsesExpected { get; internal set; }

    [JsonProperty] public double Kt { get; internal set; }

    [JsonProperty] public int ExternalPulseCount { get; internal set; }

    [JsonProperty] public bool UseInternalPulser { get; internal set; }
    #endregion

    #region  FirstLook Data

    /// <summary>
    /// Both entity and builder default to all three phases, ABC.
    /// </summary>
    [JsonProperty] public PhaseSet Phases { get; internal set; } = PhaseSet.ABC;
    [JsonProperty] public double VSys { get; internal set; }

    [JsonProperty] public double ISys { get; internal set; }

    [JsonProperty] public double NeutralVoltage { get; internal set; }

    [JsonProperty] public double NeutralCurrent { get; internal set; }

    /// <summary>
    /// Voltage and Current are constructed with a factory that creates new DbMagPhase values. The
    /// double mappings below use the parameterless constructor.
    /// </summary>
    [JsonProperty] public PhaseValueMapping<DbMagPhase> Voltage { get; internal set; } = new(() => new DbMagPhase());

    [JsonProperty] public PhaseValueMapping<DbMagPhase> Current { get; internal set; } = new(() => new DbMagPhase());

    [JsonProperty] public double PfSys { get; internal set; }

    [JsonProperty] public PhaseValueMapping<double> PowerFactor { get; internal set; } = new();

    [JsonProperty] public double WattSys { get; internal set; }

    [JsonProperty] public PhaseValueMapping<double> Watts { get; internal set; } = new();

    [JsonProperty] public double VaSys { get; internal set; }

    [JsonProperty] public PhaseValueMapping<double> Va { get; internal set; } = new();

    [JsonProperty] public double VarSys { get; internal set; }

    [JsonProperty] public PhaseValueMapping<double> Var { get; internal set; } = new();

    [JsonProperty] public PhaseValueMapping<double> Vthd { get; internal set; } = new();

    [JsonProperty] public PhaseValueMapping<double> Ithd { get; internal set; } = new();

    /// <summary>
    /// Frequency has no initializer on either the entity or the builder, so it stays null unless
    /// the builder's Frequency is set.
    /// </summary>
    [JsonProperty] public PhaseValueMapping<double> Frequency { get; internal set; }

    /// <summary>
    /// On the entity the modes start at their enum defaults. The builder sets TDrms, Pa, Sa, Qa and
    /// PFa, and those reach the entity through the reflection copy.
    /// </summary>
    [JsonProperty] public Domain VMode { get; internal set; }

    [JsonProperty] public Domain IMode { get; internal set; }

    [JsonProperty] public Watt WattMode { get; internal set; }

    [JsonProperty] public Va VaMode { get; internal set; }

    [JsonProperty] public Var VarMode { get; internal set; }

    [JsonProperty] public VarSys VarSysMode { get; internal set; }

    [JsonProperty] public PowerFactor PFMode { get; internal set; }

    /// <summary>
    /// Unlike the other members of this class, Weight has a public setter and can be changed after
    /// building.
    /// </summary>
    [JsonProperty] public double Weight { get; set; }
    #endregion



    public PrmMeterComponentTest()
    {
    }

    /// <summary>
    /// Mirrors the entity's properties with public setters. PostBuild matches them by name, so a
    /// builder property with no entity counterpart is skipped rather than raising an error.
    /// </summary>
    public new class Builder : PrmComponentTest.Builder<PrmMeterComponentTest>
    {
        public ComponentTypes ComponentType { get; set; }
        public ServiceType ServiceType { get; set; }
        public MeterVersion MeterVersion { get; set; }

        [JsonProperty] public virtual PrmComponentTestGroup TestGroup { get; set; }


        [JsonProperty] public int TestIndex { get; set; }


        [JsonProperty] public string Label { get; set; }

        [JsonProperty] public double? DriveVoltage { get; set; }

        [JsonProperty] public double? DriveCurrent { get; set; }

        [JsonProperty] public bool DrivePfLead { get; set; }
        [JsonProperty] public PhaseRotation DriveRotation { get; set; }

        [JsonProperty] public bool DriveDeliver { get; set; }

        [JsonProperty] public double DrivePowerFactor { get; set; } = 1.0;


        [JsonProperty] public double PercentRegistration { get; set; }

        [JsonProperty] public bool Passed { get; set; }

        [JsonProperty] public DateTimeOffset Finished { get; set; }

        [JsonProperty] public TimeSpan Duration { get; set; }

        [JsonProperty] public TimeSpan TestTime { get; set; }

        [JsonProperty] public EnergyMode EnergyMode { get; set; }

        [JsonProperty] public double PulsesActual { get; set; }

        [JsonProperty] public double PulsesExpected { get; set; }

        [JsonProperty] public double Kt { get; set; }

        [JsonProperty] public int ExternalPulseCount { get; set; }

        [JsonProperty] public bool UseInternalPulser { get; set; }

        [JsonProperty] public PhaseSet Phases { get; set; } = PhaseSet.ABC;
        [JsonProperty] public double VSys { get; set; }

        [JsonProperty] public double ISys { get; set; }

        [JsonProperty] public double NeutralVoltage { get; set; }

        [JsonProperty] public double NeutralCurrent { get; set; }


        [JsonProperty]
        public PhaseValueMapping<DbMagPhase> Voltage { get; set; } = new(() => new DbMagPhase());
        [JsonProperty]
        public PhaseValueMapping<DbMagPhase> Current { get; set; } = new(() => new DbMagPhase());

        [JsonProperty]
        public double PfSys { get; set; }
        [JsonProperty]
        public PhaseValueMapping<double> PowerFactor { get; set; } = new();
        [JsonProperty]
        public double WattSys { get; set; }
        [JsonProperty]
        public PhaseValueMapping<double> Watts { get; set; } = new();
        [JsonProperty]
        public double VaSys { get; set; }
        [JsonProperty]
        public PhaseValueMapping<double> Va { get; set; } = new();
        [JsonProperty]
        public double VarSys { get; set; }
        [JsonProperty]
        public PhaseValueMapping<double> Var { get; set; } = new();

        [JsonProperty] public PhaseValueMapping<double> Vthd { get; set; } = new();

        [JsonProperty] public PhaseValueMapping<double> Ithd { get; set; } = new();

        [JsonProperty] public PhaseValueMapping<double> Frequency { get; set; }

        [JsonProperty] public Domain VMode { get; set; } = Domain.TDrms;

        [JsonProperty] public Domain IMode { get; set; } = Domain.TDrms;

        [JsonProperty] public Watt WattMode { get; set; } = Watt.Pa;

        /// <summary>
        /// The global:: qualification is needed because Va, Var, VarSys and PowerFactor are also
        /// property names in this builder. A bare name there would resolve to the property, not to
        /// the statically imported measurement-mode type.
        /// </summary>
        [JsonProperty] public Va VaMode { get; set; } = global::ObveDex.Math.MeasurementMode.Va.Sa;

        [JsonProperty] public Var VarMode { get; set; } = global::ObveDex.Math.MeasurementMode.Var.Qa;

        [JsonProperty] public VarSys VarSysMode { get; set; } = global::ObveDex.Math.MeasurementMode.VarSys.Qa;

        [JsonProperty] public PowerFactor PFMode { get; set; } = global::ObveDex.Math.MeasurementMode.PowerFactor.PFa;

        [JsonProperty] public double Weight { get; set; }

        protected override PrmMeterComponentTest MakeInstance() =>
            new();


        /// <summary>
        /// Order: the builder's Id goes on the entity first, then the base step copies Comment,
        /// then the loop copies every builder property by name. Comment therefore gets set twice,
        /// both times from the same builder.
        /// </summary>
        protected override void PostBuild(PrmMeterComponentTest entity)
        {
           
            entity.Id = Id;
            base.PostBuild(entity);
            // GetProperties returns inherited public properties too, so base builder properties
            // such as Comment pass through this loop as well.
            foreach (var prop in GetType().GetProperties())
            {
                // The Any check guards against GetProperty returning null for builder properties
                // the entity lacks. A same-named property whose type differs from the builder's
                // still makes SetValue throw.
                if (entity.GetType().GetProperties().Any(c => c.Name == prop.Name)) 
                    entity.GetType().GetProperty(prop.Name).SetValue(entity, prop.GetValue(this));
            }
                
        }
    }
}
