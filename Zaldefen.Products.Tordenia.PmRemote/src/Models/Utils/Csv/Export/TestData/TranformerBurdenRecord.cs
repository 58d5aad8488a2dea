/*
 * Holds one exported row of transformer burden test results: nameplate data for each of three
 * phases, then measured per-phase voltages, currents, burden and wiring values. CsvHelper's Index
 * attribute fixes each property's CSV column position, and JsonProperty marks it for
 * Newtonsoft.Json, so one object feeds both the CSV and the JSON export. The indices run from 19
 * to 56 without gaps or repeats.
 */
using CsvHelper.Configuration.Attributes;
using Newtonsoft.Json;

namespace Zaldefen.Products.Tordenia.PmRemote.Models.Utils.Csv.Export.TestData;

public class TranformerBurdenRecord: BasicTestRecord
{

    #region A-Phase : Headers 19-24
    /// <summary>
    /// Each phase uses the same six-column block in the same order, and phases B and C shift it by
    /// six, so adding a field to one phase means renumbering every later index to avoid collisions.
    /// </summary>
    [Index(19), JsonProperty]
    public string? PhaseAManufacturer { get; set; }

    [Index(20), JsonProperty]
    public string? PhaseAModel { get; set; }

    [Index(21), JsonProperty]
    public string? PhaseASerial { get; set; }

    /// <summary>
    /// Nullable like the other nameplate fields, so a phase with no transformer data can be left
    /// null instead of exporting a made-up 0.
    /// </summary>
    [Index(22), JsonProperty]
    public double? PhaseANameplateRatio { get; set; }

    [Index(23), JsonProperty]
    public string? PhaseAAccuracyClass { get; set; }

    [Index(24), JsonProperty]
    public string? PhaseABurdenClass { get; set; } 
    #endregion A-Phase: Headers 19-24    
 

    #region B-Phase : Headers 25-30

    [Index(25), JsonProperty]
    public string? PhaseBManufacturer { get; set; }

    [Index(26), JsonProperty]
    public string? PhaseBModel { get; set; }

    [Index(27), JsonProperty] 
    public string? PhaseBSerial { get; set; }

    [Index(28), JsonProperty]
    public double? PhaseBNameplateRatio { get; set; }

    [Index(29), JsonProperty]
    public string? PhaseBAccuracyClass { get; set; }

    [Index(30), JsonProperty]
    public string? PhaseBBurdenClass { get; set; } 

    #endregion B-Phase : Headers 25-30

    #region C-Phase : Headers 31-36
    [Index(31), JsonProperty] 
    public string? PhaseCManufacturer { get; set; }

    [Index(32), JsonProperty]
    public string? PhaseCModel { get; set; }

    [Index(33), JsonProperty]
    public string? PhaseCSerial { get; set; }

    [Index(34), JsonProperty]
    public double? PhaseCNameplateRatio { get; set; }

    [Index(35), JsonProperty]
    public string? PhaseCAccuracyClass { get; set; }

    [Index(36), JsonProperty]
    public string? PhaseCBurdenClass { get; set; } 
    #endregion C-Phase : Headers 31-36

    #region Test Data : Headers 37-56

    /// <summary>
    /// The measured values are non-nullable doubles, so any value never set exports as 0 and looks
    /// the same as a real zero reading.
    /// </summary>
    [Index(37), JsonProperty]
    public double VRMS_A { get; set; }

    [Index(38), JsonProperty]
    public double VRMS_B { get; set; }

    [Index(39), JsonProperty]
    public double VRMS_C { get; set; }

    [Index(40), JsonProperty]
    public double IRMS_A { get; set; }

    [Index(41), JsonProperty]
    public double IRMS_B { get; set; }

    [Index(42), JsonProperty]
    public double IRMS_C { get; set; }

    [Index(43), JsonProperty]
    public double Burden_A { get; set; }

    [Index(44), JsonProperty]
    public double Burden_B { get; set; }

    [Index(45), JsonProperty]
    public double Burden_C { get; set; }

    [Index(46), JsonProperty]
    public double WireResistance_A { get; set; }

    [Index(47), JsonProperty]
    public double WireResistance_B { get; set; }

    [Index(48), JsonProperty]
    public double WireResistance_C { get; set; }

    /// <summary>
    /// The unit label for the three WireLength columns that follow; those numbers carry no unit of
    /// their own.
    /// </summary>
    [Index(49), JsonProperty]
    public string? WireLengthUnits { get; set; }

    [Index(50), JsonProperty]
    public double WireLength_A { get; set; }

    [Index(51), JsonProperty]
    public double WireLength_B { get; set; }

    [Index(52), JsonProperty]
    public double WireLength_C { get; set; }

    /// <summary>
    /// Same as WireLengthUnits, but for the three WireDiameter columns.
    /// </summary>
    [Index(53), JsonProperty]
    public string? WireDiameterUnits { get; set; }

    [Index(54), JsonProperty]
    public double WireDiameter_A { get; set; }

    [Index(55), JsonProperty]
    public double WireDiameter_B { get; set; }

    [Index(56), JsonProperty]
    public double WireDiameter_C { get; set; } 
    #endregion Test Data: Headers 37-56
}
