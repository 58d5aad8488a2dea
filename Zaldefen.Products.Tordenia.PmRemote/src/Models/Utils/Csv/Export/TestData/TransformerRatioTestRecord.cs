/*
 * A transformer ratio test row: the basic columns plus the tested phase, the primary probe and the
 * phase's transformer nameplate (set by the CT and PT exporters).
 */
using System;
using CsvHelper.Configuration.Attributes;
using Newtonsoft.Json;

namespace Zaldefen.Products.Tordenia.PmRemote.Models.Utils.Csv.Export.TestData;

public class TransformerRatioTestRecord : BasicTestRecord
{
    [Index(19), JsonProperty]
    public string? Phase { get; set; }

    [Index(20), JsonProperty]
    public string? PrimaryProbe { get; set; }

    [Index(21), JsonProperty]
    public string? PrimaryProbeSerial { get; set; }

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
}
