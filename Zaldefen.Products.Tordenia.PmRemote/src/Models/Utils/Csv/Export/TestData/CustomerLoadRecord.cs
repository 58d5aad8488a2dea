/*
 * A customer load test row: the meter test columns only.
 */
using System;
using CsvHelper.Configuration.Attributes;
using Newtonsoft.Json;

namespace Zaldefen.Products.Tordenia.PmRemote.Models.Utils.Csv.Export.TestData;

public class CustomerLoadRecord : MeterTestRecord
{
}
