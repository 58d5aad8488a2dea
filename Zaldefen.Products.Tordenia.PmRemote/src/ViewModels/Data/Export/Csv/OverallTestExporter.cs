/*
 * Exports overall meter tests. MeterTestExporter fills the shared meter columns, then the test's
 * watt-hour, VA-hour and VAR-hour totals are added.
 */
using ObveDex.Data.Common;
using ObveDex.Data.Entities.Tests.MeterTests;

using Zaldefen.Products.Tordenia.PmRemote.Models.Utils.Csv.Export.TestData;
using Zaldefen.Products.Tordenia.PmRemote.Properties;




using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Export.Csv
{
    [Display(ResourceType = typeof(Strings), Name = nameof(Strings.Btn_ExportOverallOptions))]
    public class OverallTestExporter : MeterTestExporter<OverallTest, OverallRecord>
    {
        protected override OverallRecord CopyToExportModel(OverallTest from, OverallRecord to)
        {
            // The base call comes first, so the energy totals go into a row that already holds the
            // meter and measurement columns.
            to = base.CopyToExportModel(from, to);
            to.Wh = from.WattHours;
            to.VAh = from.VaHours;
            to.VARh = from.VarHours;
            return to;
        }
    }
}
