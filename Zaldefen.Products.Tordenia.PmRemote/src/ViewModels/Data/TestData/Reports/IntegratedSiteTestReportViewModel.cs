/*
 * Builds the summary report for one master test record. SetMasterTestRecord takes the record and
 * copies the site's meter voltage and current labels. From those labels it fills observable row
 * collections for the latest customer load test, the last demand test group, the per-phase CT and
 * PT ratio results and the latest phantom load test. Each source is the newest entry by Created,
 * and every row collection is cleared and refilled on each call, so the bound view shows only the
 * current record. When a PT has no nameplate ratio, EstimateNPR maps the measured ratio to a
 * tabled value that serves as the reference for the error.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Zaldefen.Avalonia.Design;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Data.Entities.Tests.TransformerTests;
using ObveDex.Mvvm.Model;

using ObveDex.Model;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data.Adapters;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports
{
    /// <summary>
    /// Report view model whose data properties are filled only through SetMasterTestRecord; until
    /// then they stay null or empty, apart from the design-mode sample labels.
    /// </summary>
    public class IntegratedSiteTestReportViewModel : TestReportViewModel
    {
        /// <summary>
        /// One row of the customer load table, one per quantity (V, I, PF, W); a null phase value
        /// means that phase is absent from the meter labels, while System is always set from the
        /// test.
        /// </summary>
        public record MeterTestSummaryRow
        {
            public string Label { get; init; }
            public double? Phase1 { get; init; }
            public double? Phase2 { get; init; }
            public double? Phase3 { get; init; }
            public double? System { get; init; }
        }

        /// <summary>
        /// One row per phase that has a ratio test; RatioError is a percentage of the reference
        /// ratio, PhaseError is the phase shift of the lowest-burden detail, and MeasuredBurden is
        /// null when no burden measure exists.
        /// </summary>
        public record TransformerRatioSummary
        {
            public PhaseIndex Phase { get; init; }
            public double Ratio { get; init; }
            public double RatioError { get; init; }
            public double PhaseError { get; init; }
            public double? MeasuredBurden { get; init; }
        }

        /// <summary>
        /// One row per phantom load test index; Index is one-based for display while the source
        /// TestIndex starts at zero.
        /// </summary>
        public record PhantomLoadTestSummaryRow
        { 
            public int Index { get; init; }
            public string Label { get; init; }
            public double Registration { get; init; }
            public EnergyMode EnergyMode { get; init; }

            public double Voltage { get; init; }
            public double Current { get; init; }
            public double PowerFactor { get; init; }

            public bool LeadLag { get; init; }
            public bool DeliveredRecieved { get; init; }

            public int Pulses { get; init; }
        }

        /// <summary>
        /// Built from the last test of the last demand group; BlockRows holds the same collection
        /// instance that the BlockRows property exposes.
        /// </summary>
        public record DemandTestSummary
        {
            public double? PulseCount { get; init; }
            public TimeSpan TestTime { get; init; }

            public ObservableCollection<DemandTestViewModel.BlockRow> BlockRows { get; init; }
        }

        private DemandTestSummary demandTestSummary;
        private const float DEFAULT_PT_NPR = 4f;
        private MasterTestRecord testSession;
        private MeterTest mainMeterTest;
        private CustomerLoadTest customerLoadTest;
        private OverallTest overallTest;
        private CustomerDemandIntervalTestGroup demandTest;
        private ObservableCollection<DemandTestViewModel.BlockRow> blockRows;

        public override string TestName => "SUMMARY";
        public MasterTestRecord MasterTestRecord
        {
            get => testSession;
	        private set => SetProperty(ref testSession, value);
        }

        public MeterTest MainMeterTest
        {
            get => mainMeterTest;
	        private set => SetProperty(ref mainMeterTest, value);
        }

		public CustomerDemandIntervalTestGroup DemandTest
        {
            get => demandTest;
            private set => SetProperty(ref demandTest, value);
        }

        public ObservableCollection<DemandTestViewModel.BlockRow> BlockRows
        {
            get => blockRows;
            private set => SetProperty(ref blockRows, value);
        }

        public CustomerLoadTest CustomerLoadTest
        {
            get => customerLoadTest;
	        private set => SetProperty(ref customerLoadTest, value);
        }

        /// <summary>
        /// Rebuilt on each SetMasterTestRecord call; stays empty when the record has no customer
        /// load test.
        /// </summary>
        public ObservableCollection<MeterTestSummaryRow> CustomerLoadSummary { get; } = new();

        /// <summary>
        /// Set to null when a record with no demand tests is set.
        /// </summary>
        public DemandTestSummary DemandTestSum
        {
            get => demandTestSummary;
            set => SetProperty(ref demandTestSummary, value);
        }
        public OverallTest OverallTest
        {
            get => overallTest;
	        private set => SetProperty(ref overallTest, value);
        }

        /// <summary>
        /// Test meter voltage labels
        /// </summary>
        public IPhaseValueSet<PhaseDesignator> MeterVoltageLabels { get; } = new ObservablePhaseValueSet<PhaseDesignator>(PhaseDesignator.None);

		/// <summary>
        /// Test meter current labels
        /// </summary>
        public IPhaseValueSet<PhaseDesignator> MeterCurrentLabels { get; } = new ObservablePhaseValueSet<PhaseDesignator>(PhaseDesignator.None);

        /// <summary>
        /// Passed to SetVectorVisibility on the voltage labels each time a record is set; starts
        /// with every phase false.
        /// </summary>
        public IPhaseValueSet<bool> ShowVoltageVectors { get; } = new ObservablePhaseValueSet<bool>(false);

        public IPhaseValueSet<bool> ShowCurrentVectors { get; } = new ObservablePhaseValueSet<bool>(false);

        public ObservableCollection<TransformerRatioSummary> CtSummary { get; } = new();

        public ObservableCollection<TransformerRatioSummary> PtSummary { get; } = new();

        public ObservableCollection<PhantomLoadTestSummaryRow> PlSummary { get; } = new();


        public IntegratedSiteTestReportViewModel()
        {
            // Design-mode sample labels let the previewer show all three phases without a record.
            if (this.IsDesignMode())
            {
                MeterVoltageLabels.Phase1 = PhaseDesignator.SVa;
                MeterVoltageLabels.Phase2 = PhaseDesignator.SVb;
                MeterVoltageLabels.Phase3 = PhaseDesignator.SVc;

                MeterCurrentLabels.Phase1 = PhaseDesignator.SIa;
                MeterCurrentLabels.Phase2 = PhaseDesignator.SIb;
                MeterCurrentLabels.Phase3 = PhaseDesignator.SIc;
            }
        }

        public void SetMasterTestRecord(MasterTestRecord mtr)
        {
            MasterTestRecord = mtr;
            
			var site = mtr.SiteVersion;
			var svc = site.ServiceDescription;
            // The labels must be copied before the load rows below are built, because each
            // per-phase value there depends on that phase label's Exists flag.
            MeterVoltageLabels.Copy(svc.MeterVoltageLabels, PhaseDesignator.GetSecondaryVoltage);
            MeterCurrentLabels.Copy(svc.MeterCurrentLabels, PhaseDesignator.GetSecondaryCurrent);

            // Runs after the copies, so it works from the labels of the new service.
            MeterVoltageLabels.SetVectorVisibility(ShowVoltageVectors);
            MeterCurrentLabels.SetVectorVisibility(ShowCurrentVectors);

            // Newest by Created, or null when the record has none, which leaves the load summary
            // empty.
            CustomerLoadTest = mtr.CustomerLoadTests.OrderByDescending(x => x.Created).FirstOrDefault();

            if (mtr.CustomerDemandIntervalTests.Count > 0)
            {
				// Uses the last group in collection order rather than by Created, and that group's
				// last test supplies the time and pulse count.
				DemandTest = mtr.CustomerDemandIntervalTests?.Last();
                BlockRows = DemandTestDataAdapter.Adapt(DemandTest);

				DemandTestSum = new DemandTestSummary
                {
                    BlockRows = BlockRows,
                    TestTime = DemandTest.Tests.Last().TestTime,
                    PulseCount = DemandTest.Tests.Last().PulsesActual

                };
            }
            else
            {
                DemandTest = null;
                BlockRows = null;
                DemandTestSum = null;
            }

            // MainMeterTest always mirrors the latest customer load test here, including when it
            // is null.
            MainMeterTest = CustomerLoadTest;

            CustomerLoadSummary.Clear();
            if (CustomerLoadTest != null)
            {
                CustomerLoadSummary.Add(new()
                {
                    Label = "V",
                    Phase1 = MeterVoltageLabels.Phase1.Exists 
                        ? CustomerLoadTest.Voltage.Phase1.Magnitude 
                        : null,
                    Phase2 = MeterVoltageLabels.Phase2.Exists 
                        ? CustomerLoadTest.Voltage.Phase2.Magnitude 
                        : null,
                    Phase3 = MeterVoltageLabels.Phase3.Exists 
                        ? CustomerLoadTest.Voltage.Phase3.Magnitude 
                        : null,
                    System = CustomerLoadTest.VSys,
                });
                CustomerLoadSummary.Add(new()
                {
                    Label = "I",
                    Phase1 = MeterCurrentLabels.Phase1.Exists 
                        ? CustomerLoadTest.Current.Phase1.Magnitude 
                        : null,
                    Phase2 = MeterCurrentLabels.Phase2.Exists 
                        ? CustomerLoadTest.Current.Phase2.Magnitude 
                        : null,
                    Phase3 = MeterCurrentLabels.Phase3.Exists 
                        ? CustomerLoadTest.Current.Phase3.Magnitude 
                        : null,
                    System = CustomerLoadTest.ISys,
                });
                // PF and W need both a voltage and a current label on a phase, so a phase that has
                // only one of them shows null.
                CustomerLoadSummary.Add(new()
                {
                    Label = "PF",
                    Phase1 = MeterVoltageLabels.Phase1.Exists && MeterCurrentLabels.Phase1.Exists
                        ? CustomerLoadTest.PowerFactor.Phase1 
                        : null,
                    Phase2 = MeterVoltageLabels.Phase2.Exists && MeterCurrentLabels.Phase2.Exists
                        ? CustomerLoadTest.PowerFactor.Phase2 
                        : null,
                    Phase3 = MeterVoltageLabels.Phase3.Exists && MeterCurrentLabels.Phase3.Exists
                        ? CustomerLoadTest.PowerFactor.Phase3 
                        : null,
                    System = CustomerLoadTest.PfSys,
                });
                CustomerLoadSummary.Add(new()
                {
                    Label = "W",
                    Phase1 = MeterVoltageLabels.Phase1.Exists && MeterCurrentLabels.Phase1.Exists
                        ? CustomerLoadTest.Watts.Phase1 
                        : null,
                    Phase2 = MeterVoltageLabels.Phase2.Exists && MeterCurrentLabels.Phase2.Exists
                        ? CustomerLoadTest.Watts.Phase2 
                        : null,
                    Phase3 = MeterVoltageLabels.Phase3.Exists && MeterCurrentLabels.Phase3.Exists
                        ? CustomerLoadTest.Watts.Phase3 
                        : null,
                    System = CustomerLoadTest.WattSys,
                });
            }
            

            // Ratio Tests

            
            OverallTest = mtr.OverallTests.OrderByDescending(x => x.Created).FirstOrDefault();

            

            // CT Tests
            void AddCtRatioSummary(PhaseIndex idx)
            {
                // Newest ratio test for this phase; a phase without one gets no row, so CtSummary
                // can hold fewer than three rows.
                var ctRatioTest = mtr.CtRatioTests
                    .Where(x => x.Phase == idx)
                    .OrderByDescending(x => x.Created)
                    .FirstOrDefault();
                if (ctRatioTest == null)
                {
                    return;
                }

                // The newest burden measure is taken regardless of phase and then indexed by idx.
                var burdenTest = mtr.CtBurdenMeasures
                    .OrderByDescending(x => x.Created)
                    .FirstOrDefault();

                // The detail with the smallest burden supplies both the ratio and the phase shift.
                var lowestBurdenTest = ctRatioTest.Details.OrderBy(x => x.Burden).First();

                // Example: Primary 40 and Secondary 1 give 40 / 1 × 5 = 200.
                var ratio =
                    (lowestBurdenTest.Primary / lowestBurdenTest.Secondary) * 5;

                // Falls back to 200 when the CT has no asset. A measured ratio of 204 against 200
                // gives (204 − 200) / 200 = 0.02, reported as 2 percent.
                var npr = mtr.SiteVersion.CurrentTransformers[idx].Asset?.NameplateRatio ?? 200;

				var ratioError = (ratio - npr) / npr;

                var row = new TransformerRatioSummary
                {
                    Phase = ctRatioTest.Phase,
                    Ratio = ratio,
                    RatioError = ratioError * 100,
                    PhaseError = lowestBurdenTest.PhaseShift,
                    MeasuredBurden = burdenTest?.Burden[idx],
                };

                CtSummary.Add(row);
            }

            
			// PT Tests
            void AddPtRatioSummary(PhaseIndex idx)
            {
				var ptRatioTest = mtr.PtRatioTests
					.Where(x => x.Phase == idx)
					.OrderByDescending(x => x.Created)
					.FirstOrDefault();
                if (ptRatioTest == null)
                {
                    return;
                }

                var burdenTest = mtr.PtBurdenMeasures
                    .OrderByDescending(x => x.Created)
                    .FirstOrDefault();

                // As with CTs, the lowest-burden detail is used, but the PT ratio is the plain
                // quotient with no scaling.
                var lowestBurdenTest = ptRatioTest.Details.OrderBy(x => x.Burden).First();

                var ratio = 
                    lowestBurdenTest.Primary
                    / lowestBurdenTest.Secondary;

                // Without an asset, the reference comes from EstimateNPR. A measured 395 is then
                // compared with 400, giving (395 − 400) / 400 = −0.0125, reported as −1.25
                // percent.
                var npr = mtr.SiteVersion.PotentialTransformers[idx].Asset?.NameplateRatio
                    ?? EstimateNPR(ratio);

				var ratioError = (ratio - npr) / npr;

                var row = new TransformerRatioSummary
                {
                    Phase = ptRatioTest.Phase,
                    Ratio = ratio,
                    RatioError = ratioError * 100,
                    PhaseError = lowestBurdenTest.PhaseShift,
                    MeasuredBurden = burdenTest?.Burden[idx],
                };

                PtSummary.Add(row);
            }

            // CT ratio tests by phase
            CtSummary.Clear();
            // Calls run in a fixed order, so the rows appear as Phase1, Phase2, Phase3 with absent
            // phases skipped.
            AddCtRatioSummary(PhaseIndex.A);
            AddCtRatioSummary(PhaseIndex.B);
            AddCtRatioSummary(PhaseIndex.C);


            // PT ratio tests
            PtSummary.Clear();
            AddPtRatioSummary(PhaseIndex.A);
            AddPtRatioSummary(PhaseIndex.B);
            AddPtRatioSummary(PhaseIndex.C);

			PlSummary.Clear();
			// Only the newest phantom load test is reported. AddPlSummary reads plTest from the
			// enclosing scope, so it is only called after plTest is checked for null.
			var plTest = mtr.PhantomLoadTests.OrderByDescending(x => x.Created).FirstOrDefault();
            void AddPlSummary(int testIndex)
            {
				// Newest entry for this index, so repeated runs of one index show only the latest.
				var latest = plTest.Tests
					.Where(x => x.TestIndex == testIndex)
					.OrderByDescending(x => x.Created)
					.FirstOrDefault();
                if (latest == null)
                {
                    return;
                }

                var row = new PhantomLoadTestSummaryRow
                {
                    Index = latest.TestIndex + 1,
                    Label = latest.Label,
                    Registration = latest.PercentRegistration,
                    EnergyMode = latest.EnergyMode,

                    Voltage = latest.VSys,
                    Current = latest.ISys,
                    PowerFactor = latest.PfSys,

                    LeadLag = latest.DrivePfLead,
                    DeliveredRecieved = latest.DriveDeliver,

                    Pulses = (int)latest.PulsesActual,
                };

                PlSummary.Add(row);
            }
            if (plTest != null)
            {
                // Walks every index from zero to the highest one found, and AddPlSummary skips
                // indices with no entry; for example, indices 0, 1 and 3 give rows numbered 1, 2
                // and 4.
                var indexMax = plTest.Tests.Max(x => x.TestIndex);
                for (int i = 0; i <= indexMax; ++i)
                {
                    AddPlSummary(i);
                }
            }
        }

        /// <summary>
        /// Checks thresholds from the top down and returns the first value whose lower bound the
        /// measured ratio meets. Each threshold sits a little below its returned value; for
        /// example, anything from 190 up to under 229 gives 200. Zero and anything below 0.65
        /// return the same lowest value.
        /// </summary>
        private double EstimateNPR(double measuredRatio)
        {
            if (measuredRatio == 0) return 0.578000009059906;

            if (measuredRatio >= 589)
                return 600;

            if (measuredRatio >= 389)
                return 400;

            if (measuredRatio >= 342)
                return 350;

            if (measuredRatio >= 289)
                return 300;

            if (measuredRatio >= 229)
                return 240;

            if (measuredRatio >= 190)
                return 200;

            if (measuredRatio >= 169)
                return 175;

            if (measuredRatio >= 144)
                return 150;

            if (measuredRatio >= 115)
                return 120;

            if (measuredRatio >= 106)
                return 110;

            if (measuredRatio >= 91)
                return 100;

            if (measuredRatio >= 67)
                return 70;

            // From 61.5 up to under 67 gives 63.5, while the next band, from 45.5 up to under
            // 61.5, gives 60.
            if (measuredRatio >= 61.5)
                return 63.5;

            if (measuredRatio >= 45.5)
                return 60;

            if (measuredRatio >= 37.5)
                return 40;

            if (measuredRatio >= 31.5)
                return 35;

            // Everything from 7 up to under 31.5 maps to 20, the widest band in the table.
            if (measuredRatio >= 7)
                return 20;

            if (measuredRatio >= 3.5)
                return 5;

            // Float literals such as this one are widened to double on return, so the result can
            // differ slightly from the written decimal.
            if (measuredRatio >= 2.89)
                return 3.17f;

            if (measuredRatio >= 2.43)
                return 2.5;

            if (measuredRatio >= 2.15)
                return 2.4f;

            if (measuredRatio >= 1.85)
                return 2;

            // From 1.4 up to under 1.85 gives 1.732, and from 0.65 up to under 1.4 gives 1.
            if (measuredRatio >= 1.4)
                return 1.732f;

            if (measuredRatio >= 0.65)
                return 1;

            return 0.578000009059906;
        }
    }
}
