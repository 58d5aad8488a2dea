/*
 * Builds the legacy report for one CT burden measurement. LoadTestData keeps the measure, takes
 * its creation time as the test date, hands the measure to the base loader, and then loads
 * transformer details from its master test record, which the override sends to LoadCtInfo.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Data.Entities.Tests.TransformerTests;
using Zaldefen.Mvvm.Services.Dialog;
using ObveDex.Data.EfCore;
using Zaldefen.Products.Tordenia.PmRemote.Services;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports
{
    public class CtBurdenMeasureViewModel : TransformerBurdenMeasureReportViewModel
    {
        protected CtBurdenMeasure ctBurdenTest;

        public CtBurdenMeasureViewModel()
        {
        }

        public void LoadTestData(CtBurdenMeasure test)
        {
            ctBurdenTest = test;
            TestDate = test.Created;
            base.LoadTestData(test);
            LoadTransformerInfo(test.MasterTestRecord);
        }
        protected override void LoadTransformerInfo(MasterTestRecord mtr)
        {
            LoadCtInfo(mtr);
        }
    }
}
