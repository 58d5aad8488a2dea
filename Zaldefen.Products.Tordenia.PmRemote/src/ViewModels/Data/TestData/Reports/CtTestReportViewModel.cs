/*
 * Builds a current-transformer ratio test report from a set of test runs, keeping only the newest
 * run for each phase. LoadTestData drives the work: it loads the master record and transformer
 * info, which also rebuilds the per-phase table rows, and then fills the summary rows, the
 * burden-indexed trend tables and the chart point series from each phase's details. Every ratio is
 * the primary/secondary quotient times 5, and each phase's error is taken against the nameplate
 * ratio or, when the phase has none, a ratio estimated from its lowest-burden reading. The
 * secondary-delta table has to be filled before the ratio table, because the secondary-amps chart
 * reads from it.
 */
using Avalonia.Collections;
using OxyPlot;
using System;
using System.Collections.Generic;
using System.Linq;
using Zaldefen.Avalonia;
using Zaldefen.Common.Math;
using Zaldefen.Mvvm;
using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.TransformerTests;
using ObveDex.Data.Model;
using ObveDex.Model;
using ObveDex.Mvvm.Model;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports;
public class CtTestReportViewModel : TransformerRatioTestReportViewModel
{
	/// <summary>
	/// Names the properties derived from burdenValues, which LoadTestData raises once the loaders
	/// finish so bindings re-read them.
	/// </summary>
	protected static readonly IEnumerable<string> burdenValueProperties = new string[1] { "HasZeroBurden" };

	private CtAccuracyClass defaultAccuracyClass;

    public override string TestName => "CT";

    public CtAccuracyClass DefaultAccuracyClass
	{
		get
		{
			return defaultAccuracyClass;
		}
		set
		{
			SetProperty(ref defaultAccuracyClass, value, "DefaultAccuracyClass");
		}
	}

	/// <summary>
	/// Only the lowest burden of each loaded phase goes into burdenValues, so this is true only
	/// when some phase's lowest-burden reading is at zero burden.
	/// </summary>
	public bool HasZeroBurden => burdenValues.Contains(0.0);

    /// <summary>
    /// Holds the rows of present phases only, in phase order; LoadTransformerInfo refills it from
    /// the matching trend-row set.
    /// </summary>
    public ICollection<TransformerRatioTestReportViewModel.BurdenTrendRow> RatioTrendTable { get; } = new AvaloniaList<TransformerRatioTestReportViewModel.BurdenTrendRow>();


    public ICollection<TransformerRatioTestReportViewModel.BurdenTrendRow> ErrorTrendTable { get; } = new AvaloniaList<TransformerRatioTestReportViewModel.BurdenTrendRow>();


    public ICollection<TransformerRatioTestReportViewModel.BurdenTrendRow> PhaseTrendTable { get; } = new AvaloniaList<TransformerRatioTestReportViewModel.BurdenTrendRow>();


    public ICollection<TransformerRatioTestReportViewModel.BurdenTrendRow> SecondaryDeltaTrendTable { get; } = new AvaloniaList<TransformerRatioTestReportViewModel.BurdenTrendRow>();


    /// <summary>
    /// One row per phase, created once and reused on every load; the tables hold these same
    /// instances, so values written here show in the tables.
    /// </summary>
    public IReadOnlyPhaseValueSet<TransformerRatioTestReportViewModel.BurdenTrendRow> RatioTrendRows { get; } = new PhaseValueSet<TransformerRatioTestReportViewModel.BurdenTrendRow>(new TransformerRatioTestReportViewModel.BurdenTrendRow(), new TransformerRatioTestReportViewModel.BurdenTrendRow(), new TransformerRatioTestReportViewModel.BurdenTrendRow());


    public IReadOnlyPhaseValueSet<TransformerRatioTestReportViewModel.BurdenTrendRow> ErrorTrendRows { get; } = new PhaseValueSet<TransformerRatioTestReportViewModel.BurdenTrendRow>(new TransformerRatioTestReportViewModel.BurdenTrendRow(), new TransformerRatioTestReportViewModel.BurdenTrendRow(), new TransformerRatioTestReportViewModel.BurdenTrendRow());


    public IReadOnlyPhaseValueSet<TransformerRatioTestReportViewModel.BurdenTrendRow> PhaseTrendRows { get; } = new PhaseValueSet<TransformerRatioTestReportViewModel.BurdenTrendRow>(new TransformerRatioTestReportViewModel.BurdenTrendRow(), new TransformerRatioTestReportViewModel.BurdenTrendRow(), new TransformerRatioTestReportViewModel.BurdenTrendRow());


    public IReadOnlyPhaseValueSet<TransformerRatioTestReportViewModel.BurdenTrendRow> SecondaryDeltaTrendRows { get; } = new PhaseValueSet<TransformerRatioTestReportViewModel.BurdenTrendRow>(new TransformerRatioTestReportViewModel.BurdenTrendRow(), new TransformerRatioTestReportViewModel.BurdenTrendRow(), new TransformerRatioTestReportViewModel.BurdenTrendRow());


    /// <summary>
    /// Chart series per phase, each ordered by ascending burden; a phase with no test keeps
    /// whatever value it had before.
    /// </summary>
    public ObservablePhaseValueSet<IEnumerable<DataPoint>> RatioErrorTrendPoints { get; } = new ObservablePhaseValueSet<IEnumerable<DataPoint>>();


    public ObservablePhaseValueSet<IEnumerable<DataPoint>> PhaseErrorTrendPoints { get; } = new ObservablePhaseValueSet<IEnumerable<DataPoint>>();


    public ObservablePhaseValueSet<IEnumerable<DataPoint>> SecondaryAmpsTrendPoints { get; } = new ObservablePhaseValueSet<IEnumerable<DataPoint>>();


    /// <summary>
    /// Cleared at the start of each LoadTestData and filled by LoadRatioTable.
    /// </summary>
    protected readonly HashSet<double> burdenValues = new HashSet<double>();

    public CtTestReportViewModel()
    {
        PriAmpsRow.RowTitle = "Pri Amps";
        SecAmpsRow.RowTitle = "Sec Amps";
    }

    /// <summary>
    /// testData must not be empty: First throws otherwise, and the first element's master record is
    /// used for the whole report.
    /// </summary>
    public void LoadTestData(IEnumerable<CtRatioTestMaster> testData, CtAccuracyClass defaultAccClass)
    {
        LoadMasterTestRecord(testData.First().MasterTestRecord);
        LoadTransformerInfo(base.MasterTest);
        DefaultAccuracyClass = defaultAccClass;
        // The report date is the newest Created across all runs, not only the runs picked per
        // phase.
        base.TestDate = testData.Select((CtRatioTestMaster x) => x.Created).Max();
        burdenValues.Clear();
        // Runs the secondary-delta loader before LoadRatioTable, because SecondaryAmpsTrendPoints
        // reads SecondaryDeltaTrendRows.
        IPhaseValueSet<CtRatioTestMaster> latestTests = GetLatestTests(testData);
        LoadSecondaryDeltaTrendTable(latestTests);
        LoadRatioTable(latestTests);
        LoadRatioTrendTable(latestTests);
        LoadErrorTrendTable(latestTests);
        LoadPhaseTrendTable(latestTests);
        foreach (string burdenValueProperty in burdenValueProperties)
        {
            OnPropertyChanged(burdenValueProperty);
        }
    }

    /// <summary>
    /// Clears the tables before refilling them, so reloading never duplicates rows.
    /// </summary>
    protected override void LoadTransformerInfo(MasterTestRecord mtr)
    {
        LoadCtInfo(mtr);
        RatioTrendTable.Clear();
        ErrorTrendTable.Clear();
        PhaseTrendTable.Clear();
        SecondaryDeltaTrendTable.Clear();
        // Titles are set for every phase, but only phases where HasPhase is true are added to the
        // tables.
        foreach (PhaseIndex value in Enum.GetValues<PhaseIndex>())
        {
            RatioTrendRows[value].PhaseRowTitle = value.ToString();
            ErrorTrendRows[value].PhaseRowTitle = value.ToString();
            PhaseTrendRows[value].PhaseRowTitle = value.ToString();
            SecondaryDeltaTrendRows[value].PhaseRowTitle = value.ToString();
        }
        PhaseIndex[] values = Enum.GetValues<PhaseIndex>();
        foreach (PhaseIndex phaseIndex in values)
        {
            if (HasPhase[phaseIndex])
            {
                RatioTrendTable.Add(RatioTrendRows[phaseIndex]);
                ErrorTrendTable.Add(ErrorTrendRows[phaseIndex]);
                PhaseTrendTable.Add(PhaseTrendRows[phaseIndex]);
                SecondaryDeltaTrendTable.Add(SecondaryDeltaTrendRows[phaseIndex]);
            }
        }
    }

    /// <summary>
    /// Sorts newest first so FirstOrDefault picks each phase's latest run; a phase with no run is
    /// left null, and every loader skips it.
    /// </summary>
    protected IPhaseValueSet<CtRatioTestMaster> GetLatestTests(IEnumerable<CtRatioTestMaster> mtr)
    {
        List<CtRatioTestMaster> list = mtr.OrderByDescending((CtRatioTestMaster x) => x.Created).ToList();
        return new PhaseValueSet<CtRatioTestMaster>
        {
            Phase1 = list.FirstOrDefault((CtRatioTestMaster x) => x.Phase == PhaseIndex.A),
            Phase2 = list.FirstOrDefault((CtRatioTestMaster x) => x.Phase == PhaseIndex.B),
            Phase3 = list.FirstOrDefault((CtRatioTestMaster x) => x.Phase == PhaseIndex.C)
        };
    }

    /// <summary>
    /// Fills the summary rows and chart series from each phase's details sorted by burden; each
    /// present test needs at least one detail.
    /// </summary>
    protected void LoadRatioTable(IReadOnlyPhaseValueSet<CtRatioTestMaster> tests)
    {
        PhaseIndex[] values = Enum.GetValues<PhaseIndex>();
        foreach (PhaseIndex phaseIndex in values)
        {
            if (tests[phaseIndex] == null)
            {
                continue;
            }
            List<CtRatioTestDetail> list = tests[phaseIndex].Details.OrderBy((CtRatioTestDetail x) => x.Burden).ToList();
            CtRatioTestDetail ctRatioTestDetail = list.FirstOrDefault();
            burdenValues.Add(ctRatioTestDetail.Burden);
            // Scales the primary/secondary quotient by 5, for example 100 A over 2.5 A gives 200.
            double measured = ctRatioTestDetail.Primary / ctRatioTestDetail.Secondary * 5.0;
            // A nameplate ratio from the phase info takes priority; otherwise the ratio is
            // estimated from the lowest-burden measurement.
            double npr = TransformerPhases[phaseIndex]?.Npr ?? CurrentTransformer.EstimateNameplateRatio(measured);
            PriAmpsRow[phaseIndex] = $"{ctRatioTestDetail.Primary:F3}";
            SecAmpsRow[phaseIndex] = $"{ctRatioTestDetail.Secondary:F3}";
            DegErrorRow[phaseIndex] = $"{ctRatioTestDetail.PhaseShift:F3}";
            MeasuredRow[phaseIndex] = $"{measured:F3}";
            MinErrorRow[phaseIndex] = BuildMinError(ctRatioTestDetail.PhaseShift);
            ErrorRow[phaseIndex] = $"{Formulas.CalculateErrorPercent(measured, npr) * 100.0:F3}";
            // X is the phase shift times 60 (0.25 gives 15), and Y is the measured ratio passed
            // through CalculateErrorRegistration against npr.
            RatioErrorPoints[phaseIndex] = list.Select(delegate (CtRatioTestDetail deet)
            {
                double num = deet.PhaseShift * 60.0;
                double num2 = deet.Primary / deet.Secondary * 5.0;
                num2 = Formulas.CalculateErrorRegistration(num2, npr);
                return new DataPoint(num, num2);
            }).ToArray();
            // Y here is the unscaled CalculateErrorPercent result, while ErrorRow and
            // ErrorTrendRows multiply it by 100.
            RatioErrorTrendPoints[phaseIndex] = list.Select(delegate (CtRatioTestDetail deet)
            {
                double burden = deet.Burden;
                double num = deet.Primary / deet.Secondary * 5.0;
                num = Formulas.CalculateErrorPercent(num, npr);
                return new DataPoint(burden, num);
            }).ToArray();
            PhaseErrorTrendPoints[phaseIndex] = list.Select(MakePhaseErrorTrendPoint).ToArray();
            // The lowest burden has no secondary delta, so its point is plotted at 0.
            SecondaryAmpsTrendPoints[phaseIndex] = list.Select(delegate (CtRatioTestDetail deet)
            {
                double burden = deet.Burden;
                double y = 0.0;
                if (SecondaryDeltaTrendRows[phaseIndex][deet.Burden].HasValue)
                {
                    y = SecondaryDeltaTrendRows[phaseIndex][deet.Burden].Value;
                }
                return new DataPoint(burden, y);
            }).ToArray();
        }
        DataPoint MakePhaseErrorTrendPoint(CtRatioTestDetail deet)
        {
            double burden = deet.Burden;
            double phaseShift = deet.PhaseShift;
            return new DataPoint(burden, phaseShift);
        }
    }

    /// <summary>
    /// Records the measured ratio for every detail under its burden; the details are not sorted.
    /// </summary>
    protected void LoadRatioTrendTable(IReadOnlyPhaseValueSet<CtRatioTestMaster> tests)
    {
        foreach (PhaseIndex value in Enum.GetValues<PhaseIndex>())
        {
            if (tests[value] == null)
            {
                continue;
            }
            TransformerRatioTestReportViewModel.BurdenTrendRow burdenTrendRow = RatioTrendRows[value];
            foreach (CtRatioTestDetail detail in tests[value].Details)
            {
                burdenTrendRow[detail.Burden] = detail.Primary / detail.Secondary * 5.0;
            }
        }
    }

    /// <summary>
    /// Works out npr the same way LoadRatioTable does, so the table and the charts compare against
    /// the same ratio.
    /// </summary>
    protected void LoadErrorTrendTable(IReadOnlyPhaseValueSet<CtRatioTestMaster> tests)
    {
        foreach (PhaseIndex value in Enum.GetValues<PhaseIndex>())
        {
            if (tests[value] == null)
            {
                continue;
            }
            TransformerRatioTestReportViewModel.BurdenTrendRow burdenTrendRow = ErrorTrendRows[value];
            CtRatioTestDetail obj = tests[value].Details.OrderBy((CtRatioTestDetail x) => x.Burden).FirstOrDefault();
            double npr = TransformerPhases[value]?.Npr ?? CurrentTransformer.EstimateNameplateRatio(obj.Primary / obj.Secondary * 5.0);
            foreach (CtRatioTestDetail detail in tests[value].Details)
            {
                double num = Formulas.CalculateErrorPercent(detail.Primary / detail.Secondary * 5.0, npr) * 100.0;
                burdenTrendRow[detail.Burden] = num;
            }
        }
    }

    /// <summary>
    /// Stores the raw phase shift for each burden.
    /// </summary>
    protected void LoadPhaseTrendTable(IReadOnlyPhaseValueSet<CtRatioTestMaster> tests)
    {
        foreach (PhaseIndex value in Enum.GetValues<PhaseIndex>())
        {
            if (tests[value] == null)
            {
                continue;
            }
            TransformerRatioTestReportViewModel.BurdenTrendRow burdenTrendRow = PhaseTrendRows[value];
            foreach (CtRatioTestDetail detail in tests[value].Details)
            {
                burdenTrendRow[detail.Burden] = detail.PhaseShift;
            }
        }
    }

    /// <summary>
    /// Sorts by burden and stores each detail's secondary minus that of the next lower burden under
    /// the higher burden; for example, secondaries 5.00, 4.98 and 4.95 at burdens 0, 0.5 and 1 give
    /// −0.02 at 0.5 and −0.03 at 1.
    /// </summary>
    protected void LoadSecondaryDeltaTrendTable(IReadOnlyPhaseValueSet<CtRatioTestMaster> tests)
    {
        foreach (PhaseIndex value in Enum.GetValues<PhaseIndex>())
        {
            if (tests[value] == null)
            {
                continue;
            }
            TransformerRatioTestReportViewModel.BurdenTrendRow burdenTrendRow = SecondaryDeltaTrendRows[value];
            CtRatioTestDetail[] array = tests[value].Details.OrderBy((CtRatioTestDetail x) => x.Burden).ToArray();
            // Starts at 1 because the lowest burden has nothing below it to compare against, so it
            // never gets an entry.
            for (int i = 1; i < array.Length; i++)
            {
                burdenTrendRow[array[i].Burden] = array[i].Secondary - array[i - 1].Secondary;
            }
        }
    }
}
