using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace ObveDex.Data.Entities.Sites.Components;

public class PtBurdenClass : ITordeniaEntity
{
    /// <summary>
    /// The label is the primary key and is limited to two characters, so burden classes are found
    /// by label when copying versions.
    /// </summary>
    [Key, Required, MaxLength(2), JsonProperty]
    public string Label { get; internal set; } = null!;

    /// <summary>
    /// Impedance of high voltage winding
    /// </summary>
    [Required, JsonProperty]
    public double HiVoltageImpedance { get; internal set; }

    /// <summary>
    /// Impedance of low voltage winding
    /// </summary>
    [Required, JsonProperty]
    public double LoVoltageImpedance { get; internal set; }

    /// <summary>
    /// In Volt Amperes
    /// </summary>
    [Required, JsonProperty]
    public double VoltAmps { get; internal set; }

    [Required, JsonProperty]
    public double PowerFactor { get; internal set; }

    protected internal PtBurdenClass() { }

    /// <summary>
    /// Seed constructor; id is the seed's running number only, the label is the key.
    /// </summary>
    internal PtBurdenClass(int id, string label, double voltAmps, double powerFactor, double hiVoltageImpedance, double loVoltageImpedance)
    {
        Label = label;
        VoltAmps = voltAmps;
        PowerFactor = powerFactor;
        HiVoltageImpedance = hiVoltageImpedance;
        LoVoltageImpedance = loVoltageImpedance;
    }

    public override string ToString()
    {
        // For example, label "W" with 12.5 VA gives "W 12.5 VA".
        return $"{Label} {VoltAmps} VA";
    }
}
