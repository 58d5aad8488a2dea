/*
 * Report for a phantom-load test group. The group's master record loads the shared header. Each
 * test index then becomes its own test point view model, with its own basic rows, power data and
 * graphs. Only the newest test for each index is shown, and points are added in ascending index
 * order.
 */
using System.Linq;
using Avalonia.Collections;
using ObveDex.Data.Entities.Sites.Services;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Model;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports;

public class PhantomLoadMeterTestViewModel : MeterTestReportViewModel
{
    #region Global TordeNia properties...........

    /// <summary>
    /// Gets the list of test point viewmodels.
    /// </summary>
    /// <value>The test points.</value>
    public AvaloniaList<PhantomLoadTestPointViewModel> TestPoints { get; } = [];

    #endregion

    #region Fields............

    protected PhantomLoadTestGroup? phantomLoadTestGroup;

    #endregion

    public PhantomLoadMeterTestViewModel()
    {
        MeterVoltageLabels.Phase1 = PhaseDesignator.SVa;
        MeterVoltageLabels.Phase2 = PhaseDesignator.SVb;
        MeterVoltageLabels.Phase3 = PhaseDesignator.SVc;
        MeterCurrentLabels.Phase1 = PhaseDesignator.SIa;
        MeterCurrentLabels.Phase2 = PhaseDesignator.SIb;
        MeterCurrentLabels.Phase3 = PhaseDesignator.SIc;
    }

    public void LoadTestData(PhantomLoadTestGroup testGroup)
    {
        //load masterTestRecord
        LoadMasterTestRecord(testGroup.MasterTestRecord);
        // The report date is the newest creation time among all tests in the group.
        TestDate = testGroup.Tests.Select(x => x.Created).Max();

        //group by test index
        var testsByIndex = testGroup.Tests.GroupBy(x => x.TestIndex).OrderBy(x => x.Key);

        foreach (var mltGroup in testsByIndex)
        {
            // Build test for each test index group
            var mlt = mltGroup.OrderByDescending(x => x.Created).First();
            var viewModel = new PhantomLoadTestPointViewModel
            {
                TestIndex = mlt.TestIndex + 1,
                TestLabel = mlt.Label,
                Phases = mlt.Phases
            };
            // The point's constructor sets no labels, so they come only from its own master test
            // record, which LoadTestData loads first.
            viewModel.LoadTestData(mlt);
            TestPoints.Add(viewModel);
        }
    }

    #region Nested classes...........

    /// <summary>
    /// The Phantom TestPoint
    /// </summary>
    public class PhantomLoadTestPointViewModel : MeterTestReportViewModel
    {
        /// <summary>
        /// Gets the test index.
        /// </summary>
        /// <value>The test index.</value>
        public int TestIndex { get; init; }

        /// <summary>
        /// Gets the test label.
        /// </summary>
        /// <value>The test label.</value>
        public string? TestLabel { get; init; }

        /// <summary>
        /// Gets the phases.
        /// </summary>
        /// <value>The phases.</value>
        public PhaseSet Phases { get; init; }

        public void LoadTestData(PhantomLoadTest test)
        {
            LoadMasterTestRecord(test.MasterTestRecord);
            LoadBasicTestData(test);
            LoadPowerData(test);
        }
    }

    #endregion
}
