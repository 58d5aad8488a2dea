/*
 * Extends MeterTestRecord with total active, apparent and reactive energy, in Wh, VAh and VARh,
 * which are marked for JSON only, with no CsvHelper Index.
 */
using CsvHelper.Configuration.Attributes;
using Newtonsoft.Json;

namespace Zaldefen.Products.Tordenia.PmRemote.Models.Utils.Csv.Export.TestData;

public class OverallRecord : MeterTestRecord
{

    [JsonProperty]
    public double Wh{ get; set; }

    [JsonProperty]
    public double VAh { get; set; }

    [JsonProperty]
    public double VARh { get; set; }
}
