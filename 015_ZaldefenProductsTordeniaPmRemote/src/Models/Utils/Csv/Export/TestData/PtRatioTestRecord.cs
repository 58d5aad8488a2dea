/*
 * A PT ratio test row: the phase's PT nameplate and the test's first measurement.
 */
using System;
using CsvHelper.Configuration.Attributes;
using Newtonsoft.Json;

namespace Zaldefen.Products.Tordenia.PmRemote.Models.Utils.Csv.Export.TestData;

public class PtRatioTestRecord : TransformerRatioTestRecord
{
    [Index(22), JsonProperty]
    public string? Manufacturer { get; set; }

    [Index(23), JsonProperty]
    public string? Model { get; set; }

    [Index(24), JsonProperty]
    public string? Serial { get; set; }

    [Index(25), JsonProperty]
    public double? NameplateRatio { get; set; }

    [Index(26), JsonProperty]
    public string? AccuracyClass { get; set; }

    [Index(27), JsonProperty]
    public string? BurdenClass { get; set; }

    [Index(28), JsonProperty]
    public double AddedBurden { get; set; }

    [Index(29), JsonProperty]
    public double PrimaryVoltage { get; set; }

    [Index(30), JsonProperty]
    public double SecondaryVoltage { get; set; }

    [Index(31), JsonProperty]
    public double PhaseShift { get; set; }
}
