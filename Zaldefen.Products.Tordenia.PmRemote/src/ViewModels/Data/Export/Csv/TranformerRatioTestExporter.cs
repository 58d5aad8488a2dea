/*
 * Adds the phase name and the primary probe's asset and serial to the base ratio-test export.
 */
using System.Linq;
using ObveDex.Data.Entities.Tests.TransformerTests;
using Zaldefen.Products.Tordenia.PmRemote.Models.Utils.Csv.Export.TestData;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Export.Csv
{
    public class TranformerRatioTestExporter<TData, TExport> : BasicTestExporter<TData, TExport>

         where TData : TransformerRatioTestMaster
         where TExport : TransformerRatioTestRecord, new()
    {
        protected override TExport CopyToExportModel(TData from, TExport to)
        {
            to = base.CopyToExportModel(from, to);
            to.Phase = from.Phase.ToString();
            // Null asset or serial values become empty strings, so the CSV cells stay blank
            // instead of null.
            to.PrimaryProbe = from.PrimaryProbe.Asset ?? string.Empty;
            to.PrimaryProbeSerial = from.PrimaryProbe.Serial ?? string.Empty;
            return to;
        }
    }
}
