/*
 * Assembles a summary from one meter test and one CT ratio test. One overload starts from a master
 * test record: it picks the newest customer-load test, and the CT ratio tests that share the
 * newest CT test's group id, and builds a child view model for each. The other overload takes two
 * already built view models. It copies meter details from the meter one, or, when there is no
 * meter test, creates details from the CT one's master record. Either child may be null when no
 * data is available.
 */
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Data.Entities.Tests.TransformerTests;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports;

/// <summary>
/// Provides the logic for how to display a summary of the latest meter and CT tests on a report page.
/// </summary>
public class SummaryReportViewModel : TestReportViewModel
{
    private MeterTestReportViewModel? meterTest;
    private CtTestReportViewModel? ctTest;

    private MeterDetail? meterDetails;

    /// <summary>
    /// Gets the section containing all of the meter details.
    /// </summary>
    public MeterDetail? MeterDetails
    {
        get => meterDetails;
        private set => SetProperty(ref meterDetails, value);
    }

    /// <summary>
    /// Gets the meter test used in the displayed report.
    /// </summary>
    public MeterTestReportViewModel? MeterTest
    {
        get => meterTest;
        private set => SetProperty(ref meterTest, value);
    }

    /// <summary>
    /// Gets the CT test used in the displayed report.
    /// </summary>
    public CtTestReportViewModel? CtTest
    {
        get => ctTest;
        private set => SetProperty(ref ctTest, value);
    }

    public void LoadTestData(MasterTestRecord mtr)
    {
        LoadMasterTestRecord(mtr);

        // Find most recent Customer Load test
        var clTest = mtr.CustomerLoadTests
            .OrderByDescending(x => x.Created)
            .FirstOrDefault();

        // With no customer-load test, MeterTest keeps its previous value, which is null on a new
        // instance. This overload never sets MeterDetails.
        if (clTest != null)
        {
            var data = new CustomerLoadMeterTestViewModel();
            MeterTest = data;
            data.LoadTestData(clTest);
        }

        // Find the most recent CT test
        var latestTest = mtr.CtRatioTests
            .OrderByDescending(x => x.Created)
            .FirstOrDefault();

        // Using the group id instead of the single newest test reports every CT ratio test from
        // the same group together. If there are no CT tests, or the newest one has a null group
        // id, no CT section is built.
        var latestTestId = latestTest?.TestGroupId;

        if (latestTestId != null)
        {
            var ctTest = new CtTestReportViewModel();
            CtTest = ctTest;

            ctTest.LoadTestData(
                mtr.CtRatioTests
                .Where(x => x.TestGroupId == latestTestId)
                .ToList(),
                null);
        }
    }

    public void LoadTestData(MeterTestReportViewModel? mtr, CtTestReportViewModel? ct)
    {
        // The master record comes from the meter test when present, otherwise from the CT test; if
        // both are null, null is passed on.
        LoadMasterTestRecord(mtr?.MasterTest ?? ct?.MasterTest);

        MeterTest = mtr;
        CtTest = ct;

        // These two have actual data in its properties

        if (MeterTest != null)
        {
            // mtr cannot be null here, because MeterTest was just assigned from it.
            MeterDetails = mtr!.MeterDetails;
        }
        // There's no meter data to report in this case
        else if (CtTest != null)
        {
            // If both arguments are null, neither branch runs and MeterDetails keeps its previous
            // value.
            MeterDetails = new MeterDetail();
            MeterDetails.LoadMasterTestRecord(ct?.MasterTest);
        }
    }
}
