/*
 * Stores a PT burden measurement, dates the report by its creation time, passes it to the shared
 * burden loader and then loads PT transformer details.
 */
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.TransformerTests;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports;


public class PtBurdenMeasureViewModel : TransformerBurdenMeasureReportViewModel
{
    protected PtBurdenMeasure ptBurdenTest;

    public PtBurdenMeasureViewModel()
    {
    }

    public void LoadTestData(PtBurdenMeasure test)
    {
        ptBurdenTest = test;

        TestDate = test.Created;
        base.LoadTestData(test);
        LoadTransformerInfo(test.MasterTestRecord);
    }

    protected override void LoadTransformerInfo(MasterTestRecord mtr)
    {
        LoadPtInfo(mtr);
    }
}
