/*
 * A CT ratio test row: one burden point's measurement (CtRatioTestExporter
 * writes one row per chosen point).
 */
using System;
using CsvHelper.Configuration.Attributes;
using Newtonsoft.Json;

namespace Zaldefen.Products.Tordenia.PmRemote.Models.Utils.Csv.Export.TestData;

public class CtRatioTestRecord : TransformerRatioTestRecord
{
    [Index(28), JsonProperty]
    public double Ohms { get; set; }

    [Index(29), JsonProperty]
    public double AddedBurden { get; set; }

    [Index(30), JsonProperty]
    public double PrimaryCurrent { get; set; }

    [Index(31), JsonProperty]
    public double SecondaryCurrent { get; set; }

    [Index(32), JsonProperty]
    public double PhaseShift { get; set; }
}
