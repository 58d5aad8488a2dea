/*
 * Exports customer demand interval tests. The shared meter columns come from MeterTestExporter,
 * and the group id and interval index are added to each row.
 */
using ObveDex.Data.Common;
using ObveDex.Data.Entities.Tests.MeterTests;
using Zaldefen.Products.Tordenia.PmRemote.Models.Utils.Csv.Export.TestData;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Export.Csv
{
    [Display(ResourceType = typeof(Strings), Name = nameof(Strings.Btn_ExportCustomerDemandOptions))]
    public class CustomerDemandTestExporter : MeterTestExporter<CustomerDemandIntervalTest, CustomerDemandRecord>
    {
        
        protected override CustomerDemandRecord CopyToExportModel(CustomerDemandIntervalTest from, CustomerDemandRecord to)
        {
            to = base.CopyToExportModel(from, to);
            // TestGroup is read without a null check, so every exported interval test needs its
            // group present.
            to.TestGroupId = from.TestGroup.Id;
            to.IntervalIndex = from.IntervalIndex;
            return to;
        }
    }
}
