/*
 * A transformer ratio test row: the basic columns plus the tested phase and the primary probe.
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
}
