/*
 * Builds a read-only summary of one master test record for display. It shows the newest customer
 * load readings, the last demand interval group, a ratio check for each current and voltage
 * transformer phase, and the newest phantom load run. SetMasterTestRecord is the only entry point.
 * It stores the record, copies the site's meter phase labels, then refills every bindable
 * collection from the record's test lists, mostly taking the entry with the latest Created time.
 * The labels must be copied before the load rows are built, because each row blanks any phase
 * whose label does not exist.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Avalonia.Markup.Xaml;
using Zaldefen.Avalonia.Design;
using Zaldefen.Mvvm.ViewModel;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data.Adapters;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Sites.Services;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Data.Entities.Tests.TransformerTests;
using ObveDex.Model;
using ObveDex.Mvvm.Model;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Supplemental
{
	public class IntegratedSiteTestSummaryViewModel : SequenceableViewModel
	{
		private DemandTestSummary demandTestSummary;
		private const float DEFAULT_PT_NPR = 4f;

		private MasterTestRecord testSession;

		public MasterTestRecord MasterTestRecord
		{
			get => testSession;
			private set => SetProperty(ref testSession, value);
		}

		private MeterTest mainMeterTest;

		public MeterTest MainMeterTest
		{
			get => mainMeterTest;
			private set => SetProperty(ref mainMeterTest, value);
		}

		private CustomerDemandIntervalTestGroup demandTest;

		public CustomerDemandIntervalTestGroup DemandTest
		{
			get => demandTest;
			private set => SetProperty(ref demandTest, value);
		}

		/// <summary>
		/// Produced by DemandTestDataAdapter from the chosen demand group, and the same collection
		/// instance is handed to DemandTestSum.
		/// </summary>
		private ObservableCollection<DemandTestViewModel.BlockRow> blockRows;

		public ObservableCollection<DemandTestViewModel.BlockRow> BlockRows
		{
			get => blockRows;
			private set => SetProperty(ref blockRows, value);
		}

		private CustomerLoadTest customerLoadTest;

		public CustomerLoadTest CustomerLoadTest
		{
			get => customerLoadTest;
			private set => SetProperty(ref customerLoadTest, value);
		}

		public DemandTestSummary DemandTestSum
		{
			get => demandTestSummary;
			set => SetProperty(ref demandTestSummary, value);
		}

		private OverallTest overallTest;

		public OverallTest OverallTest
		{
			get => overallTest;
			private set => SetProperty(ref overallTest, value);
		}




		/// <summary>
		/// Holds the rows V, I, PF and W in that order, rebuilt on each SetMasterTestRecord call;
		/// stays empty when the record has no customer load test.
		/// </summary>
		public ObservableCollection<MeterTestSummaryRow> CustomerLoadSummary { get; } = new ObservableCollection<MeterTestSummaryRow>();

		/// <summary>
		/// Copied from the site's service description; their Exists flags decide which phase cells
		/// of the load summary get a value and which vectors are shown.
		/// </summary>
		public IPhaseValueSet<PhaseDesignator> MeterVoltageLabels { get; } = new ObservablePhaseValueSet<PhaseDesignator>(PhaseDesignator.None);
		public IPhaseValueSet<PhaseDesignator> MeterCurrentLabels { get; } = new ObservablePhaseValueSet<PhaseDesignator>(PhaseDesignator.None);

		public IPhaseValueSet<bool> ShowVoltageVectors { get; } = new ObservablePhaseValueSet<bool>(false);

		public IPhaseValueSet<bool> ShowCurrentVectors { get; } = new ObservablePhaseValueSet<bool>(false);


		/// <summary>
		/// At most one row per phase, added in phase order; a phase with no ratio test gets no row,
		/// so a two-phase site can show two rows.
		/// </summary>
		public ObservableCollection<TransformerRatioSummary> CtSummary { get; } = new ObservableCollection<TransformerRatioSummary>();
		public ObservableCollection<TransformerRatioSummary> PtSummary { get; } = new ObservableCollection<TransformerRatioSummary>();

		public ObservableCollection<PhantomLoadTestSummaryRow> PlSummary { get; } = new ObservableCollection<PhantomLoadTestSummaryRow>();



		/// <summary>
		/// In the designer only, fills in sample three-phase labels so the preview has phases to
		/// show; at runtime the labels stay None until SetMasterTestRecord runs.
		/// </summary>
		public IntegratedSiteTestSummaryViewModel()
		{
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


		/// <summary>
		/// Replaces the whole summary with the data in mtr. Each collection is cleared before it is
		/// refilled, so a second call with another record does not mix rows. The code reads
		/// mtr.SiteVersion and its service description without null checks.
		/// </summary>
		public void SetMasterTestRecord(MasterTestRecord mtr)
		{
			MasterTestRecord = mtr;

			var desc = mtr.SiteVersion.ServiceDescription;
			MeterVoltageLabels.Copy(desc.MeterVoltageLabels, PhaseDesignator.GetSecondaryVoltage);
			MeterCurrentLabels.Copy(desc.MeterCurrentLabels, PhaseDesignator.GetSecondaryCurrent);
			MeterVoltageLabels.SetVectorVisibility(ShowVoltageVectors);
			MeterCurrentLabels.SetVectorVisibility(ShowCurrentVectors);


			// Takes the newest by Created; null when the list is empty, which skips the load rows
			// below.
			CustomerLoadTest = mtr.CustomerLoadTests
							.OrderByDescending(x => x.Created)
							.FirstOrDefault();

			// Takes the last group in list order, not by Created. The summary's test time and
			// pulse count come from that group's last test.
			if(mtr.CustomerDemandIntervalTests.Count > 0)
			{
				DemandTest = mtr.CustomerDemandIntervalTests?.Last();
				BlockRows = DemandTestDataAdapter.Adapt(DemandTest);
				DemandTestSum = new DemandTestSummary()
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

			

			MainMeterTest = CustomerLoadTest;
			CustomerLoadSummary.Clear();
			// customer load summary
			if (CustomerLoadTest != null)
			{
				// Voltage and current cells are null for a phase whose label does not exist, while
				// the system value is always copied.
				CustomerLoadSummary.Add(
						new MeterTestSummaryRow
						{
							Label = "V",
							Phase1 = MeterVoltageLabels.Phase1.Exists ? CustomerLoadTest.Voltage.Phase1.Magnitude : null,
							Phase2 = MeterVoltageLabels.Phase2.Exists ? CustomerLoadTest.Voltage.Phase2.Magnitude : null,
							Phase3 = MeterVoltageLabels.Phase3.Exists ? CustomerLoadTest.Voltage.Phase3.Magnitude : null,
							System = CustomerLoadTest.VSys
						});
				CustomerLoadSummary.Add(
						new MeterTestSummaryRow
						{
							Label = "I",
							Phase1 = MeterCurrentLabels.Phase1.Exists ? CustomerLoadTest.Current.Phase1.Magnitude : null,
							Phase2 = MeterCurrentLabels.Phase2.Exists ? CustomerLoadTest.Current.Phase2.Magnitude : null,
							Phase3 = MeterCurrentLabels.Phase3.Exists ? CustomerLoadTest.Current.Phase3.Magnitude : null,
							System = CustomerLoadTest.ISys
						});
				// Power factor and watts need both the voltage and the current label of a phase to
				// exist.
				CustomerLoadSummary.Add(
						new MeterTestSummaryRow
						{
							Label = "PF",
							Phase1 = MeterVoltageLabels.Phase1.Exists && MeterCurrentLabels.Phase1.Exists ? CustomerLoadTest.PowerFactor.Phase1 : null,
							Phase2 = MeterVoltageLabels.Phase2.Exists && MeterCurrentLabels.Phase2.Exists ? CustomerLoadTest.PowerFactor.Phase2 : null,
							Phase3 = MeterVoltageLabels.Phase3.Exists && MeterCurrentLabels.Phase3.Exists ? CustomerLoadTest.PowerFactor.Phase3 : null,
							System = CustomerLoadTest.PfSys
						});
				CustomerLoadSummary.Add(
						new MeterTestSummaryRow
						{
							Label = "W",
							Phase1 = MeterVoltageLabels.Phase1.Exists && MeterCurrentLabels.Phase1.Exists ? CustomerLoadTest.Watts.Phase1 : null,
							Phase2 = MeterVoltageLabels.Phase2.Exists && MeterCurrentLabels.Phase2.Exists ? CustomerLoadTest.Watts.Phase2 : null,
							Phase3 = MeterVoltageLabels.Phase3.Exists && MeterCurrentLabels.Phase3.Exists ? CustomerLoadTest.Watts.Phase3 : null,
							System = CustomerLoadTest.WattSys
						});
			}


			OverallTest = mtr.OverallTests.OrderByDescending(x => x.Created)
				.FirstOrDefault();

			// For one phase, takes the newest ratio test for that phase. The burden comes from the
			// newest burden measure of the whole record, indexed by phase, and is null when there
			// is none.
			void AddCtRatioSummary(PhaseIndex idx)
			{
				var ratioTest = mtr.CtRatioTests
						.Where(x => x.Phase == idx)
						.OrderByDescending(x => x.Created)
						.FirstOrDefault();

				if (ratioTest == null) return;

				var burdenMeasure = mtr.CtBurdenMeasures
					.OrderByDescending(x => x.Created)
					.FirstOrDefault();

				// Uses the detail with the lowest burden. Its ratio is primary over secondary
				// times 5, so 400 over 10 gives 200. Without an asset, the nameplate ratio is
				// taken as 200.
				var item = ratioTest.Details.OrderBy(x => x.Burden).First();
				var ratio = item.Primary / item.Secondary * 5;
				double nameplateRatio = mtr.SiteVersion.CurrentTransformers[idx].Asset?.NameplateRatio ?? 200;
				// Relative error as a fraction, stored below as a percent: a measured 204 against
				// 200 gives 0.02, shown as 2.
				var e = ((ratio - nameplateRatio) / nameplateRatio);

				var ctr = new TransformerRatioSummary
				{
					Phase = ratioTest.Phase,
					Ratio = ratio,
					RatioError = e * 100,
					PhaseError = item.PhaseShift,
					MeasuredBurden = burdenMeasure?.Burden[idx],
				};
				CtSummary.Add(ctr);
			}

			// Works like the CT version, but the ratio is not scaled. A missing nameplate ratio is
			// estimated from the measured one: 118.4 is estimated as 120, giving an error of about
			// -1.33 percent.
			void AddPtRatioSummary(PhaseIndex idx)
			{
				var ratioTest = mtr.PtRatioTests
						.Where(x => x.Phase == idx)
						.OrderByDescending(x => x.Created)
						.FirstOrDefault();

				if (ratioTest == null) return;

				var burdenMeasure = mtr.PtBurdenMeasures
					.OrderByDescending(x => x.Created)
					.FirstOrDefault();

				var item = ratioTest.Details.OrderBy(x => x.Burden).First();
				var ratio = item.Primary / item.Secondary;
				double nameplateRatio = mtr.SiteVersion.PotentialTransformers[idx].Asset?.NameplateRatio ?? EstimateNPR(ratio);
				var e = ((ratio - nameplateRatio) / nameplateRatio);

				var ptr = new TransformerRatioSummary
				{
					Phase = ratioTest.Phase,
					Ratio = ratio,
					RatioError = e * 100,
					PhaseError = item.PhaseShift,
					MeasuredBurden = burdenMeasure?.Burden[idx],
				};
				PtSummary.Add(ptr);
			}


			// Clearing first and then adding phases 1 to 3 keeps the rows in phase order and free
			// of duplicates.
			CtSummary.Clear();
			AddCtRatioSummary(PhaseIndex.A);
			AddCtRatioSummary(PhaseIndex.B);
			AddCtRatioSummary(PhaseIndex.C);

			PtSummary.Clear();
			AddPtRatioSummary(PhaseIndex.A);
			AddPtRatioSummary(PhaseIndex.B);
			AddPtRatioSummary(PhaseIndex.C);


			// Phantom load test data
			PlSummary.Clear();

			// Only the newest phantom load run is summarised; when there is none, PlSummary stays
			// empty.
			var plTest = mtr.PhantomLoadTests.OrderByDescending(x => x.Created).FirstOrDefault();
			// Within the run, picks the newest test carrying this index, so a repeated index
			// yields one row. The shown Index is one-based.
			void AddPlSummary(int testIndex)
			{
				var test = plTest.Tests.Where(x => x.TestIndex == testIndex)
								.OrderByDescending(x => x.Created).FirstOrDefault();
				if (test == null) return;

				PlSummary.Add(new PhantomLoadTestSummaryRow()
				{
					Index = test.TestIndex + 1,
					Label = test.Label,
					Registration = test.PercentRegistration,
					EnergyMode = test.EnergyMode,
					Voltage = test.VSys,
					Current = test.ISys,
					PowerFactor = test.PfSys,
					LeadLag = test.DrivePfLead,
					DeliveredRecieved = test.DriveDeliver,
					Pulses = (int)test.PulsesActual,
				});
			}
			if(plTest != null && plTest.Tests.Any())
			{
				// Walks every index from 0 through the highest present. An index with no test adds
				// no row, so indexes 0 and 2 give rows numbered 1 and 3.
				int maxTest = plTest.Tests.Max(x => x.TestIndex);
				for (int i = 0; i <= maxTest; i++)
				{
					AddPlSummary(i);
				}
			}
		}

		/// <summary>
		/// Maps a measured ratio to a standard value through a ladder of descending thresholds,
		/// where the first threshold the ratio reaches wins. For example, 118.4 fails 144 but
		/// reaches 115, so it returns 120; anything from 589 up returns 600. Zero, negative or
		/// values below 0.65 fall through to 0.578, so the result is never zero and the PT error
		/// division always has a nonzero divisor.
		/// </summary>
		private double EstimateNPR(double measuredRatio) 
		{
			double ratio = measuredRatio;

			if (measuredRatio != 0)
			{
				if (ratio >= 589) return 600.0f;
				if (ratio >= 389) return 400.0f;
				if (ratio >= 342) return 350.0f;
				if (ratio >= 289) return 300.0f;
				if (ratio >= 229) return 240.0f;
				if (ratio >= 190) return 200.0f;
				if (ratio >= 169) return 175.0f;
				if (ratio >= 144) return 150.0f;
				if (ratio >= 115) return 120.0f;
				if (ratio >= 106) return 110.0f;
				if (ratio >= 91) return 100.0f;
				if (ratio >= 67) return 70.0f;
				if (ratio >= 61.5) return 63.5f;
				if (ratio >= 45.5) return 60.0f;
				if (ratio >= 37.5) return 40.0f;
				if (ratio >= 31.5) return 35.0f;
				if (ratio >= 7) return 20.0f;
				if (ratio >= 3.5) return 5.0f;

				if (ratio >= 2.89) return 3.17f;
				if (ratio >= 2.43) return 2.5f;
				if (ratio >= 2.15) return 2.4f;
				if (ratio >= 1.85) return 2.0f;
				if (ratio >= 1.4) return 1.732f;
				if (ratio >= 0.65) return 1.0f;
			}
			return 0.578f;
		}

		/// <summary>
		/// One labelled line of the load summary, with a nullable cell for each phase so absent
		/// phases show blank.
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
		/// Ratio is the measured ratio, RatioError is a percent of the nameplate ratio, and
		/// MeasuredBurden is null when no burden measure exists.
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
		/// One phantom load test, with a one-based Index and its pulse count truncated to an int.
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
		/// Groups the demand block rows with the last test's time and pulse count.
		/// </summary>
		public record DemandTestSummary
		{
			public double? PulseCount { get; init; }
			public TimeSpan TestTime { get; init; }
			public ObservableCollection<DemandTestViewModel.BlockRow> BlockRows { get; init; }
		}
	}
}
