/*
 * A PT ratio test row: the test's first measurement.
 */
using System;
using CsvHelper.Configuration.Attributes;
using Newtonsoft.Json;

namespace Zaldefen.Products.Tordenia.PmRemote.Models.Utils.Csv.Export.TestData;

public class PtRatioTestRecord : TransformerRatioTestRecord
{
    [Index(28), JsonProperty]
    public double AddedBurden { get; set; }

    [Index(29), JsonProperty]
    public double PrimaryVoltage { get; set; }

    [Index(30), JsonProperty]
    public double SecondaryVoltage { get; set; }

    [Index(31), JsonProperty]
    public double PhaseShift { get; set; }
}
