/*
 * Adds no members, so it exports exactly the same CSV columns and JSON fields as
 * TranformerBurdenRecord (the CT counterpart of PtBurdenRecord).
 */
using CsvHelper.Configuration.Attributes;
using Newtonsoft.Json;

namespace Zaldefen.Products.Tordenia.PmRemote.Models.Utils.Csv.Export.TestData;

public class CtBurdenRecord : TranformerBurdenRecord
{
    
}
