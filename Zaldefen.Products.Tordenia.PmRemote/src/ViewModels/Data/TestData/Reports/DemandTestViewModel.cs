/*
 * Turns a group of demand-interval meter tests into report values and a table for display.
 * LoadTestData copies the master record, pulse counts, mode and average registration into the
 * inherited report properties. It then adds one BlockRow per interval, turning average power into
 * energy over that interval's duration. AddStaticRows computes the average or total, minimum,
 * maximum and population standard deviation across the same tests, and appends those four shared
 * rows after the interval rows. Every row is an observable object, so a bound table updates as
 * values are set.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using ObveDex.Data;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Model;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data.Adapters;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports
{
    public class DemandTestViewModel : MeterTestReportViewModel
    {
        /// <summary>
        /// Holds the group last passed to LoadTestData.
        /// </summary>
        protected CustomerDemandIntervalTestGroup demandGroup;

        /// <summary>
        /// Rows in display order: one per interval from LoadTestData, then the interval, minimum,
        /// maximum and standard-deviation rows appended by AddStaticRows.
        /// </summary>
        public ObservableCollection<BlockRow> BlockTable { get; } = new ObservableCollection<BlockRow>();
        /// <summary>
        /// Height for the block table, sized from the number of intervals in LoadTestData.
        /// </summary>
        public int MinHeight
        {
            get => minHeight;
            set => SetProperty(ref minHeight, value);
        }

        private int minHeight = 100;
        //---------Static Block Volts and Watt Rows-------------//
        public BlockRow MinRow { get; } = new BlockRow();
        public BlockRow MaxRow { get; } = new BlockRow();
        public BlockRow StdDevRow { get; } = new BlockRow();
        /// <summary>
        /// These four rows are single instances; AddStaticRows overwrites their values and adds
        /// these same objects to BlockTable.
        /// </summary>
        public BlockRow IntervalRow { get; } = new BlockRow();

        /// <summary>
        /// One table row; each setter goes through SetProperty, which raises a change notification
        /// only when the value differs.
        /// </summary>
        public class BlockRow : ObservableObject
        {
            private string blockIntervalTitle;
            private string blockStartTime;
            private double blockVolts;
            private double blockAmps;
            private double blockWh;
            private double blockVAh;
            private double blockVARh;
            private double blockReg;
            private double blockPf;

            public string BlockIntervalTitle { get => blockIntervalTitle; set => SetProperty(ref blockIntervalTitle, value); }
            public string BlockStartTime { get => blockStartTime; set => SetProperty(ref blockStartTime, value); }
            public double BlockVolts { get => blockVolts; set => SetProperty(ref blockVolts, value); }
            public double BlockAmps { get => blockAmps; set => SetProperty(ref blockAmps, value); }
            public double BlockWh { get => blockWh; set => SetProperty(ref blockWh, value); }
            public double BlockVAh { get => blockVAh; set => SetProperty(ref blockVAh, value); }
            public double BlockVARh { get => blockVARh; set => SetProperty(ref blockVARh, value); }
            public double BlockReg { get => blockReg; set => SetProperty(ref blockReg, value); }
            public double BlockPf { get => blockPf; set => SetProperty(ref blockPf, value); }
        }

        public DemandTestViewModel() : base() { }

        /// <summary>
        /// Needs a non-empty Tests sequence, because ElementAt(0), Max and Average throw on an
        /// empty one.
        /// </summary>
        public void LoadTestData(CustomerDemandIntervalTestGroup testGroup)
        {
            demandGroup = testGroup;
            LoadMasterTestRecord(testGroup.MasterTestRecord);
            // The report date is the latest creation time among the tests.
            TestDate = testGroup.Tests.Select(x => x.Created).Max();
            // Pulse counts come from the first test only.
            PulsesActual = testGroup.Tests.ElementAt(0).PulsesActual;
            PulsesExpected = testGroup.Tests.ElementAt(0).PulsesExpected;
            this.MeasurementTime = testGroup.Tests.Select(x => x.Duration).Max();
            this.Mode = testGroup.Tests.FirstOrDefault()?.EnergyMode ?? EnergyMode.Forward;
            RegPercent = testGroup.Tests.Select(x => x.PercentRegistration).Average();
            // Both energies scale a pulse count by MeterDetails.Kt; e.g. 500 expected pulses with
            // Kt 1.8 give WhActual 900.
            WhActual = this.PulsesExpected * MeterDetails.Kt;
            WhMeter = this.PulsesActual * MeterDetails.Kt;
            // Sets the property, so a change notification is raised; e.g. 4 intervals
            // give 4 * 25 + 50 = 150.
            MinHeight = testGroup.Tests.Count() * 25 + 50;
            foreach (var row in DemandTestDataAdapter.Adapt(testGroup))
                BlockTable.Add(row);
        }

        /// <summary>
        /// Fills the four shared summary rows from the per-test values and appends them to
        /// BlockTable; like LoadTestData, it throws if Tests is empty.
        /// </summary>
        protected void AddStaticRows(CustomerDemandIntervalTestGroup testGroup)
        {
            //-----Min Row Stuff-----//
            MinRow.BlockVolts = testGroup.Tests.Min(v => v.VSys);
            MinRow.BlockAmps = testGroup.Tests.Min(v => v.ISys);
            // The power columns here take the raw WattSys, VaSys and VarSys values, not multiplied
            // by duration as in the per-interval rows.
            MinRow.BlockWh = testGroup.Tests.Min(v => v.WattSys);
            MinRow.BlockVAh = testGroup.Tests.Min(v => v.VaSys);
            MinRow.BlockVARh = testGroup.Tests.Min(v => v.VarSys);
            MinRow.BlockPf = testGroup.Tests.Min(v => v.PfSys);
            MinRow.BlockReg = testGroup.Tests.Min(v => v.PercentRegistration);

            //-------Max Row Stuff------//
            MaxRow.BlockVolts = testGroup.Tests.Max(v => v.VSys);
            MaxRow.BlockAmps = testGroup.Tests.Max(v => v.ISys);
            MaxRow.BlockWh = testGroup.Tests.Max(v => v.WattSys);
            MaxRow.BlockVAh = testGroup.Tests.Max(v => v.VaSys);
            MaxRow.BlockVARh = testGroup.Tests.Max(v => v.VarSys);
            MaxRow.BlockPf = testGroup.Tests.Max(v => v.PfSys);
            MaxRow.BlockReg = testGroup.Tests.Max(v => v.PercentRegistration);

            //------Std Dev Stuff---//

            var avg = testGroup.Tests.Average(v => v.VSys);
            // Population standard deviation: the mean of squared deviations from the mean, divided
            // by n, then the square root; e.g. volts 239 and 241 give mean 240, squared deviations
            // 1 and 1, mean 1, result 1. avg is reused, so it is recomputed before each column.
            StdDevRow.BlockVolts = Math.Sqrt(testGroup.Tests.Average(v => Math.Pow(v.VSys - avg, 2)));
            avg = testGroup.Tests.Average(v => v.ISys);
            StdDevRow.BlockAmps = Math.Sqrt(testGroup.Tests.Average(v => Math.Pow(v.ISys - avg, 2)));
            avg = testGroup.Tests.Average(v => v.WattSys);
            StdDevRow.BlockWh = Math.Sqrt(testGroup.Tests.Average(v => Math.Pow(v.WattSys - avg, 2)));
            avg = testGroup.Tests.Average(v => v.VaSys);
            StdDevRow.BlockVAh = Math.Sqrt(testGroup.Tests.Average(v => Math.Pow(v.VaSys - avg, 2)));
            avg = testGroup.Tests.Average(v => v.VarSys);
            StdDevRow.BlockVARh = Math.Sqrt(testGroup.Tests.Average(v => Math.Pow(v.VarSys - avg, 2)));
            avg = testGroup.Tests.Average(v => v.PfSys);
            StdDevRow.BlockPf = Math.Sqrt(testGroup.Tests.Average(v => Math.Pow(v.PfSys - avg, 2)));
            avg = testGroup.Tests.Average(v => v.PercentRegistration);
            StdDevRow.BlockReg = Math.Sqrt(testGroup.Tests.Average(v => Math.Pow(v.PercentRegistration - avg, 2)));

            //------This Interval Row Stuff--- //

            IntervalRow.BlockVolts = testGroup.Tests.Average(v => v.VSys);
            // Volts, amps, power factor and registration are averaged, while the three power
            // columns are summed.
            IntervalRow.BlockAmps = testGroup.Tests.Average(v => v.ISys);
            IntervalRow.BlockWh = testGroup.Tests.Sum(v => v.WattSys);
            IntervalRow.BlockVAh = testGroup.Tests.Sum(v => v.VaSys);
            IntervalRow.BlockVARh = testGroup.Tests.Sum(v => v.VarSys);
            IntervalRow.BlockPf = testGroup.Tests.Average(v => v.PfSys);
            IntervalRow.BlockReg = testGroup.Tests.Average(v => v.PercentRegistration);
            // Summary rows go after all interval rows, in the order interval, minimum, maximum,
            // standard deviation.
            BlockTable.Add(IntervalRow);
            BlockTable.Add(MinRow);
            BlockTable.Add(MaxRow);
            BlockTable.Add(StdDevRow);
        }
    }
}
