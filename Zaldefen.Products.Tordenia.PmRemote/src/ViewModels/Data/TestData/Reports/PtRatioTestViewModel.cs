/*
 * Builds a PT ratio report from a set of ratio test records. It takes the master record from the
 * first record, dates the report by the newest record, and keeps only the newest record for each
 * phase. Each kept record fills the inherited per-phase table rows and error-plot points. Within a
 * phase, the lowest-burden detail supplies the table values, and every detail, in burden order,
 * supplies one plot point.
 */
using System.Collections.ObjectModel;
using OxyPlot;
using Zaldefen.Common.Math;
using ObveDex.Data.Entities;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.TransformerTests;
using ObveDex.Model;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports;

/// <summary>
/// Provides the logic for how to display all collected PT ratio test data on a report page.
/// </summary>
public class PtRatioTestViewModel : TransformerRatioTestReportViewModel
{
    private PtAccuracyClass defaultAccuracyClass;

    /// <summary>
    /// Gets or sets the accuracy class to be used for deltas between measured and NPR.
    /// </summary>
    public PtAccuracyClass DefaultAccuracyClass
    {
        get => defaultAccuracyClass;
        set => SetProperty(ref defaultAccuracyClass, value);
    }

    /// <summary>
    /// Gets the ratio error of phase 1 over burden.
    /// </summary>
    public ObservableCollection<double> ErrorPairPhase1 { get; } = new ObservableCollection<double>();

    /// <summary>
    /// Gets the ratio error of phase 2 over burden.
    /// </summary>
    public ObservableCollection<double> ErrorPairPhase2 { get; } = new ObservableCollection<double>();

    /// <summary>
    /// Gets the ratio error of phase 3 over burden.
    /// </summary>
    public ObservableCollection<double> ErrorPairPhase3 { get; } = new ObservableCollection<double>();

    /// <summary>
    /// Initializes a new instance of the <see cref="PtRatioTestViewModel"/> class.
    /// </summary>
    public PtRatioTestViewModel()
    {
        // Update the row titles with voltage
        PriAmpsRow.RowTitle = Strings.RowTitle_PriVoltage;
        SecAmpsRow.RowTitle = Strings.RowTitle_SecVoltage;
    }

    /// <summary>
    /// Loads the test data from the data model in to the view model.
    /// </summary>
    /// <param name="testData">The test data to load.</param>
    public void LoadTestData(IEnumerable<PtRatioTestMaster> testData)
    {
        // First() throws InvalidOperationException on an empty sequence, so callers must pass at
        // least one record. Only the first record's master test record is used.
        LoadMasterTestRecord(testData.First().MasterTestRecord);
        LoadTransformerInfo(MasterTest);

        // Track the last run test time
        TestDate = testData.Select(x => x.Created).Max();

        // Load the test data
        var latestTests = GetLatestTests(testData);
        LoadRatioTable(latestTests);
    }

    /// <summary>
    /// Get the most recent tests for the report. All phases that are marked as existent
    /// should have a test present.
    /// </summary>
    /// <param name="testData">The data from which to choose tests.</param>
    /// <returns>The most current tests performed</returns>
    protected IPhaseValueSet<PtRatioTestMaster?> GetLatestTests(IEnumerable<PtRatioTestMaster> testData)
    {
        // Grab all the tests in order, from latest to oldest
        var testDataOrdered = testData.OrderByDescending(x => x.Created).ToList();

        // FirstOrDefault on the newest-first list picks the latest record for each phase, and a
        // phase with no record stays null. OrderByDescending is stable, so when two records share
        // the same Created time, the one earlier in the input wins.
        return new PhaseValueSet<PtRatioTestMaster?>
        {
            Phase1 = testDataOrdered.FirstOrDefault(x => x.Phase == PhaseIndex.A),
            Phase2 = testDataOrdered.FirstOrDefault(x => x.Phase == PhaseIndex.B),
            Phase3 = testDataOrdered.FirstOrDefault(x => x.Phase == PhaseIndex.C),
        };
    }

    private void LoadRatioTable(IReadOnlyPhaseValueSet<PtRatioTestMaster?> tests)
    {
        // Phases without a record are skipped, which leaves their table cells and plot points
        // unchanged.
        foreach (var phase in Enum.GetValues<PhaseIndex>())
        {
            if (tests[phase] != null)
            {
                // Ascending burden order makes the first detail the lowest-burden point. Each
                // record must therefore have at least one detail, since the next lines dereference
                // it.
                var details = tests[phase]!.Details.OrderBy(x => x.Burden).ToList();

                // Get the first element of the PT test
                var deet1 = details.FirstOrDefault()!;
                // The measured ratio is primary over secondary; for example 7200 / 120 gives
                // 60.000.
                var idealRatio = deet1.Primary / deet1.Secondary;

                // The nameplate ratio comes from the transformer configured for this phase. If
                // there is none, or its Npr is null, it is estimated from the measured ratio.
                var npr = TransformerPhases[phase]?.Npr ?? PotentialTransformer.EstimateNameplateRatio(idealRatio);

                PriAmpsRow[phase] = $"{deet1.Primary:F3}";
                SecAmpsRow[phase] = $"{deet1.Secondary:F3}";
                DegErrorRow[phase] = $"{deet1.PhaseShift:F3}";
                MeasuredRow[phase] = $"{idealRatio:F3}";
                MinErrorRow[phase] = BuildMinError(deet1.PhaseShift);
                ErrorRow[phase] = $"{Formulas.CalculateErrorPercent(idealRatio, npr) * 100:F3}";

                // There is one point per detail, in burden order. The x value is PhaseShift times
                // 60, so 0.5 gives 30. The y value is primary over secondary times 5, passed with
                // the nameplate ratio through CalculateErrorRegistration.
                RatioErrorPoints[phase] = details
                    .Select(deet =>
                    {
                        // Compute burden in VA
                        var burden = deet.PhaseShift * 60;

                        // Compute the registration of the current VA
                        var burdenRatio = (deet.Primary / deet.Secondary * 5);
                        burdenRatio = Formulas.CalculateErrorRegistration(burdenRatio, npr);

                        return new DataPoint(burden, burdenRatio);
                    }).ToArray();
            }
        }
    }

    /// <summary>
    /// Routes the base class's transformer-info hook to the PT loader.
    /// </summary>
    protected override void LoadTransformerInfo(MasterTestRecord mtr)
    {
        LoadPtInfo(mtr);
    }
}
