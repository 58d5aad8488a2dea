/*
 * Abstract base for transformer burden measurements. It holds per-phase voltage, current, burden,
 * wire resistance, wire length and wire diameter, the units for length and diameter, and an
 * optional test group id. Callers fill in the Builder's mutable per-phase mappings and unit
 * values. PostBuild then assigns them to the entity's PhaseValueMapping properties after the base
 * step.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using ObveDex.Data.Common;
using ObveDex.Data.Services.Remap;
using static ObveDex.Model.Units;

namespace ObveDex.Data.Entities.Tests.TransformerTests;

public abstract class TransformerBurdenMeasure : TestBase
{
    public PhaseValueMapping<double> Voltage { get; internal set; } = new();

    public PhaseValueMapping<double> Current { get; internal set; } = new();

    public PhaseValueMapping<double> Burden { get; internal set; } = new();

    /// <summary>
    /// Only wire resistance and wire length are nullable per phase, so a phase can lack them.
    /// Diameter and the electrical values always hold a number.
    /// </summary>
    public PhaseValueMapping<double?> WireResistance { get; internal set; } = new();

    public PhaseValueMapping<double?> WireLength { get; internal set; } = new();

    public PhaseValueMapping<double> WireDiameter { get; internal set; } = new();

    protected internal TransformerBurdenMeasure()
    {
    }
    

    public long? TestGroupId { get; internal set; }

    /// <summary>
    /// Both unit values keep their enum default when the builder leaves them unset.
    /// </summary>
    public WireLength WireLengthUnits { get; internal set; }

    public WireDiameter WireDiameterUnits { get; internal set; }

    public new abstract class Builder<T> : TestBase.Builder<T> where T : TransformerBurdenMeasure
    {
        public long? TestGroupId { get; set; }

        public MutablePhaseValueMapping<double> Voltage { get; set; } = new();

        public MutablePhaseValueMapping<double> Current { get; set; } = new();

        public MutablePhaseValueMapping<double> Burden { get; set; } = new();

        public MutablePhaseValueMapping<double?> WireResistance { get; set; } = new();

        public MutablePhaseValueMapping<double?> WireLength { get; set; } = new();

        public MutablePhaseValueMapping<double> WireDiameter { get; set; } = new();

        public WireLength WireLengthUnits { get; set; }

        public WireDiameter WireDiameterUnits { get; set; }

        /// <summary>
        /// With only an internal constructor, concrete builders can be derived only inside this
        /// assembly.
        /// </summary>
        internal Builder()
        {
        }

        /// <summary>
        /// Each value is assigned field by field. A property added to the entity needs its own line
        /// here, or it keeps its initializer value.
        /// </summary>
        protected override void PostBuild(T t)
        {
            base.PostBuild(t);

            t.TestGroupId = TestGroupId;
            t.Voltage = Voltage;
            t.Current = Current;
            t.Burden = Burden;
            t.WireResistance = WireResistance;
            t.WireLength = WireLength;
            t.WireDiameter = WireDiameter;
            t.WireLengthUnits = WireLengthUnits;
            t.WireDiameterUnits = WireDiameterUnits;
        }
    }
}
