/*
 * Turns a customer demand interval test group into the block table rows the demand report and the
 * integrated site test summary show: one row per interval, in the group's order, with average
 * power turned into energy over the interval's duration. DemandTestViewModel.LoadTestData fills its
 * block table from the same rows.
 */
using System.Collections.ObjectModel;
using ObveDex.Data.Entities.Tests.MeterTests;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Adapters
{
    public static class DemandTestDataAdapter
    {
        public static ObservableCollection<DemandTestViewModel.BlockRow> Adapt(CustomerDemandIntervalTestGroup testGroup)
        {
            var rows = new ObservableCollection<DemandTestViewModel.BlockRow>();
            foreach (var x in testGroup.Tests)
            {
                // Energy columns multiply average power by the interval length in hours; e.g.
                // WattSys 1200 over 15 minutes (0.25 h) gives BlockWh 300. Start time uses 24-hour
                // format.
                rows.Add(new DemandTestViewModel.BlockRow
                {
                    BlockIntervalTitle = x.IntervalIndex.ToString(),
                    BlockStartTime = x.Created.ToString("HH:mm:ss"),
                    BlockVolts = x.VSys,
                    BlockAmps = x.ISys,
                    BlockWh = x.WattSys * x.Duration.TotalHours,
                    BlockVAh = x.VaSys * x.Duration.TotalHours,
                    BlockVARh = x.VarSys * x.Duration.TotalHours,
                    BlockPf = x.PfSys,
                    BlockReg = x.PercentRegistration
                });
            }
            return rows;
        }
    }
}
