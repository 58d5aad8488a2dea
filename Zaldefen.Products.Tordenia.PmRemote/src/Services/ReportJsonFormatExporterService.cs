/*
 * Exports the first customer load test in the shared database context as JSON report data, with an
 * optional logo. The export runs through EasyJsonExportService using the given dialog service.
 */
using System.Linq;
using System.Threading.Tasks;

using Avalonia;

using Tordenia.FastReport.ReportData;
using Tordenia.Licensing;

using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data;
using ObveDex.Data.EfCore;

namespace Zaldefen.Products.Tordenia.PmRemote.Services
{
	public static class ReportJsonFormatExporterService
	{
		public async static Task ExportCustomerLoadTest(IDialogService dialogService             
		, byte[] customer_logo = default)
		{
			EasyJsonExportService exportService = new(dialogService);

			// First throws if there are no customer load tests.
			var test = ResourceLocator.StaticResolve<TordeniaDbContext>().CustomerLoadTests.First();

			var data = new ReportDataAdapter(ResourceLocator.StaticResolve<global::Tordenia.Drawing.VectorDiagram.IVectorDiagramGenerator>()).Adapt(test);
			data.CustomerLogo = customer_logo;
			await exportService.ExportDataAsync(data);
		}
	}
}
