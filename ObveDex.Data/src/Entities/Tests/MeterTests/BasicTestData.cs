/*
 * Holds one set of system-wide and per-phase values, together with the mode each kind of value was
 * taken in, as a serializable record. Every property carries JsonProperty and Required and has an
 * internal setter, so code outside this assembly can only read the values while Json.NET can still
 * set them during deserialization. Each per-phase property starts out as a new PhaseValueMapping
 * instead of null, so a freshly constructed object can be filled or read without further setup.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using ObveDex.Data.Common;
using ObveDex.Data.EfCore.Merge;
using static ObveDex.Math.MeasurementMode;

namespace ObveDex.Data.Entities.Tests.MeterTests
{
    public class BasicTestData : IBasicTestData
    {
        /// <summary>
        /// The single system-wide figures come first; the Domain, Watt, Va, Var, VarSys and
        /// PowerFactor types of the mode properties further down come from
        /// ObveDex.Math.MeasurementMode through the static using.
        /// </summary>
        [JsonProperty]
        [Required]
        public double Frequency { get; internal set; }
        [JsonProperty]
        [Required]
        public double NeutralVoltage { get; internal set; }
        [JsonProperty]
        [Required]
        public double NeutralCurrent { get; internal set; }
        [JsonProperty]
        [Required]
        public double VSys { get; internal set; }
        [JsonProperty]
        [Required]
        public double ISys { get; internal set; }
        [JsonProperty]
        [Required]
        public double WattSys { get; internal set; }
        [JsonProperty]
        [Required]
        public double VaSys { get; internal set; }
        [JsonProperty]
        [Required]
        public double VarSys { get; internal set; }
        [JsonProperty]
        [Required]
        public Domain VMode { get; internal set; }
        [JsonProperty]
        [Required]
        public Domain IMode { get; internal set; }
        [JsonProperty]
        [Required]
        public Watt WattMode { get; internal set; }
        [JsonProperty]
        [Required]
        public Va VaMode { get; internal set; }
        [JsonProperty]
        [Required]
        public Var VarMode { get; internal set; }
        [JsonProperty]
        [Required]
        public VarSys VarSysMode { get; internal set; }
        [JsonProperty]
        [Required]
        public PowerFactor PFMode { get; internal set; }
        /// <summary>
        /// This mapping is given a factory that creates a new DbMagPhase, unlike the double
        /// mappings below, which use the parameterless constructor.
        /// </summary>
        [JsonProperty]
        [Required]
        public PhaseValueMapping<DbMagPhase> Voltage { get; internal set; } = new PhaseValueMapping<DbMagPhase>(() => new DbMagPhase());
        [JsonProperty]
        [Required]
        public PhaseValueMapping<DbMagPhase> Current { get; internal set; } = new PhaseValueMapping<DbMagPhase>(() => new DbMagPhase());
        /// <summary>
        /// Like every mapping here, it is created with the object, so it is only null if a setter
        /// or deserialization replaces it with null.
        /// </summary>
        [JsonProperty]
        [Required]
        public PhaseValueMapping<double> PowerFactor { get; internal set; } = new PhaseValueMapping<double>();
        [JsonProperty]
        [Required]
        public PhaseValueMapping<double> Watts { get; internal set; } = new PhaseValueMapping<double>();
        [JsonProperty]
        [Required]
        public PhaseValueMapping<double> Va { get; internal set; } = new PhaseValueMapping<double>();
        [JsonProperty]
        [Required]
        public PhaseValueMapping<double> Var { get; internal set; } = new PhaseValueMapping<double>();
        [JsonProperty]
        [Required]
        public PhaseValueMapping<double> Vthd { get; internal set; } = new PhaseValueMapping<double>();
        [JsonProperty]
        [Required]
        public PhaseValueMapping<double> Ithd { get; internal set; } = new PhaseValueMapping<double>();
    }
}
