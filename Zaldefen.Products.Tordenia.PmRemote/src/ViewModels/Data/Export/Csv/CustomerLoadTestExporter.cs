/*
 * Exports customer load tests with only the shared meter columns that MeterTestExporter fills.
 * This type adds no columns or overrides of its own.
 */
using ObveDex.Data.Common;
using ObveDex.Data.Entities.Tests.MeterTests;
using Zaldefen.Products.Tordenia.PmRemote.Models.Utils.Csv.Export.TestData;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using System.ComponentModel.DataAnnotations;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Export.Csv
{
    [Display(ResourceType = typeof(Strings), Name = nameof(Strings.Btn_ExportCustomerLoadOptions))]
    public class CustomerLoadTestExporter : MeterTestExporter<CustomerLoadTest, CustomerLoadRecord> {}
}
