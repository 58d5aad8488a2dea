/*
 * A customer demand interval row: the meter test columns plus the demand test group and the
 * interval's index within it.
 */
using System;
using CsvHelper.Configuration.Attributes;
using Newtonsoft.Json;

namespace Zaldefen.Products.Tordenia.PmRemote.Models.Utils.Csv.Export.TestData;

public class CustomerDemandRecord : MeterTestRecord
{
    [Index(73), JsonProperty]
    public long TestGroupId { get; set; }

    [Index(74), JsonProperty]
    public int IntervalIndex { get; set; }
}
