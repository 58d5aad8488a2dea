/*
 * Loads either a field-test master record or a component test record and fills Reports with one
 * report view model per contained test. Each loader picks a legacy report view model or a
 * FastReportViewModel from the admin setting, and a summary report can be put first. SaveComment
 * writes the edited Comment back to whichever record is loaded, inside a transaction, and then
 * reloads that record, which rebuilds Reports. A record must be loaded before SaveComment runs,
 * because SaveComment chooses its target by whether TestRecord is null.
 */
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zaldefen.Avalonia.Design;
using Zaldefen.Mvvm.Services.Dialog;
using ObveDex.Data.Entities.Componants;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Data.EfCore;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows.Input;
using System.Linq;
using ObveDex.Data.Entities.Tests.TransformerTests;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;
using Zaldefen.Common.Util;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData
{
    public class TestRecordSelectionViewModel : MasterTestRecordSelectionViewModel
    {
        protected readonly ResourceLocator resourceLocator;

        private MasterTestRecord masterTestRecord;
        private PrmComponentMasterTestRecord comp_mtr;

        /// <summary>
        /// The setting is read again on every access, so each loader checks it per test, and a
        /// changed setting takes effect on the next load.
        /// </summary>
        private bool Use_Old_Reports => Properties.Settings.Default.Admin_Use_Old_Reports;

        private string _comment = "";
        /// <summary>
        /// Only LoadMasterTestRecord(MasterTestRecord) reads this, so toggling it changes nothing
        /// until that method runs again.
        /// </summary>
        public bool ShowSummary
        {
            get => showSummary;
            set => SetProperty(ref showSummary, value);
        }

        public string Comment
        {
            get => _comment;
            set => SetProperty(ref _comment, value);
        }
        private bool showSummary = true;

        public MasterTestRecord TestRecord
        {
            get => masterTestRecord;
            // Both LoadMasterTestRecord overloads set this; a null argument or a component record
            // sets it to null.
            private set => SetProperty(ref masterTestRecord, value);
        }

        /// <summary>
        /// SaveComment uses this only when TestRecord is null; the CT and meter component loaders
        /// set it.
        /// </summary>
        public PrmComponentMasterTestRecord ComponentMasterTestRecord
        {
            get => comp_mtr;
            set => SetProperty(ref comp_mtr, value);
        }

        public ICommand SaveCommentCommand { get; }

        public TestRecordSelectionViewModel() : this(Singleton<DummyTestDb>.Instance, Singleton<DummyDialogService>.Instance, Singleton<ResourceLocator>.Instance)
        {
            this.EnsureDesignMode();
        }

        public TestRecordSelectionViewModel(TordeniaDbContext dbCtx, IDialogService dialogService, ResourceLocator res) : base(dbCtx, dialogService, res)
        {
            SaveCommentCommand = new RelayCommand(SaveComment);
        }

        /// <summary>
        /// One transaction is begun before the branch and is disposed by the using declaration on
        /// every path. On success it commits and then reloads the same record, so Reports and
        /// Comment are rebuilt from the saved entity. On failure it rolls back and shows the
        /// exception message.
        /// </summary>
        private void SaveComment()
        {
            using var transaction = dbCtx.Database.BeginTransaction();
            if (TestRecord != null)
            {
                try
                {
                    TestRecord.Comment = Comment;
                    // Marking the whole entity Modified makes SaveChanges write all of its
                    // columns, not only Comment.
                    dbCtx.Entry(TestRecord).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                    dbCtx.SaveChanges();
                    transaction.Commit();
                    LoadMasterTestRecord(TestRecord);
                }
                catch (System.Exception ex)
                {
                    transaction.Rollback();
                    // The dialog runs on a thread-pool task that is not awaited, so SaveComment
                    // returns without waiting for it.
                    _ = Task.Run(() => this.dialogService.ShowMessage($"Error Saving Comment: {ex.Message}", "Saving Error"));
                }
            }
            else
            {
                try
                {
                    // If both records are null, the dereference throws inside this try, so the
                    // failure is rolled back and reported like any save error.
                    ComponentMasterTestRecord!.Comment = Comment;
                    dbCtx.Entry(ComponentMasterTestRecord).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                    dbCtx.SaveChanges();
                    transaction.Commit();
                    LoadMasterTestRecord(ComponentMasterTestRecord);
                }
                catch (System.Exception ex)
                {
                    transaction.Rollback();
                    _ = Task.Run(() => this.dialogService.ShowMessage($"Error Saving Comment: {ex.Message}", "Saving Error"));
                }
            }
        }

        /// <summary>
        /// Reports keep the order in which the loaders add them, except the summary, which is
        /// inserted at index 0.
        /// </summary>
        public ObservableCollection<Reports.TestReportViewModel> Reports { get; } = new ObservableCollection<Reports.TestReportViewModel>();

        /// <summary>
        /// Reports are cleared first, so passing null leaves an empty view with an empty Comment.
        /// Test kinds are added in a fixed order: customer load, phantom load, demand, CT, PT,
        /// basic meter.
        /// </summary>
        public void LoadMasterTestRecord(MasterTestRecord rec)
        {
            Reports.Clear();
            TestRecord = rec;
            ComponentMasterTestRecord = null;
            Comment = rec is null ? "" : TestRecord.Comment;

            if (rec is null)
                return;


            // Load the test data
            if (TestRecord.CustomerLoadTests.Count != 0)
            {
                LoadCustomerLoadTests(TestRecord.CustomerLoadTests);
            }
            if (TestRecord.PhantomLoadTests.Count != 0)
            {
                LoadPhantomLoadTests(TestRecord.PhantomLoadTests);
            }
            if (TestRecord.CustomerDemandIntervalTests.Count != 0)
            {
                LoadDemandIntervalTests(TestRecord.CustomerDemandIntervalTests);
            }
            if (TestRecord.CtRatioTests.Count != 0)
            {
                LoadCtRatioTests(TestRecord.CtRatioTests);
            }
            if (TestRecord.PtRatioTests.Count != 0)
            {
                LoadPtRatioTests(TestRecord.PtRatioTests);
            }
            if (TestRecord.BasicMeterTests.Count != 0)
            {
                LoadBasicTestDataTests(TestRecord.BasicMeterTests);
            }
            // The summary is inserted last but at index 0, so it leads. For example, two load
            // tests and one CT group give Summary, Load, Load, CT. With neither load nor CT tests,
            // no summary is made.
            if (ShowSummary)
            {
                if(TestRecord.CustomerLoadTests.Count != 0 || TestRecord.CtRatioTests.Count != 0)
                {
                    SummaryTestBase summTest = new SummaryTestBase(rec);
                    summTest.MasterTestRecord = masterTestRecord;
                    FastReportViewModel reportModel = new FastReportViewModel(summTest) { TestTypeString = "Summary" };
                    Reports.Insert(0, reportModel);
                }
            }
        }
        /// <summary>
        /// This overload clears TestRecord, and rec must not be null because Comment is
        /// read from it directly. Only Meter and Ct component types add a report; other types leave
        /// Reports empty.
        /// </summary>
        public void LoadMasterTestRecord(PrmComponentMasterTestRecord rec)
        {
            Reports.Clear();
            TestRecord = null;
            Comment = rec.Comment;
            switch (rec.ComponentType)
            {
                case ComponentTypes.Meter:
                    LoadComponenetMeterTest(rec);
                    break;
                case ComponentTypes.CT:
                    LoadComponenetCtTest(rec);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// One report is added per customer load test, in the collection's order.
        /// </summary>
        protected void LoadCustomerLoadTests(IEnumerable<CustomerLoadTest> tests)
        {
            foreach (CustomerLoadTest test in tests)
            {
                if(Use_Old_Reports)
                {
                    var report = new Reports.CustomerLoadMeterTestViewModel();
                    report.LoadTestData(test);
                    Reports.Add(report);
                } else
                {
                    FastReportViewModel reportModel = new FastReportViewModel(test) { TestTypeString = "Customer Load" };
                    Reports.Add(reportModel);
                }
            }
        }
        /// <summary>
        /// Every overall test always gets a legacy OverallReportViewModel, whatever the report
        /// setting.
        /// </summary>
        protected void LoadOverallTests(IEnumerable<OverallTest> tests)
        {
            foreach (OverallTest test in tests)
            {
                var report = new Reports.OverallReportViewModel();
                report.LoadTestData(test);
                Reports.Add(report);
            }
        }
        /// <summary>
        /// One report is added per group. The new format is given only the group's first test, and
        /// First throws if a group holds no tests.
        /// </summary>
        protected void LoadPhantomLoadTests(IEnumerable<PhantomLoadTestGroup> testGroup)
        {
            foreach (PhantomLoadTestGroup group in testGroup)
            {
                if(Use_Old_Reports)
                {
                    var ploadTest = new Reports.PhantomLoadMeterTestViewModel();
                    ploadTest.LoadTestData(group);
                    Reports.Add(ploadTest);
                } else
                {
                    
                    FastReportViewModel reportModel = new FastReportViewModel(group.Tests.First()) { TestTypeString = "Phantom Load" };
                    Reports.Add(reportModel);
                }
            }
        }
        /// <summary>
        /// Every record always gets a legacy meter component report, and ComponentMasterTestRecord
        /// is not set here.
        /// </summary>
        protected void LoadComponenetMeterTests(IEnumerable<PrmComponentMasterTestRecord> testGroup)
        {
            foreach (PrmComponentMasterTestRecord group in testGroup)
            {
                var report = new Reports.MeterComponentTestReportViewModel();
                report.LoadMasterComponenetTestRecord(group);
                Reports.Add(report);
            }
        }
        /// <summary>
        /// Both paths store the record in ComponentMasterTestRecord so that SaveComment can
        /// target it.
        /// </summary>
        protected void LoadComponenetMeterTest(PrmComponentMasterTestRecord test)
        {

            if (Use_Old_Reports)
            {
                ComponentMasterTestRecord = test;
                Reports.MeterComponentTestReportViewModel report = new Reports.MeterComponentTestReportViewModel();
                report.LoadMasterComponenetTestRecord(test);
                Reports.Add(report);
            }
            else
            {
                ComponentMasterTestRecord = test;
                FastReportViewModel reportModel = new FastReportViewModel(test) { TestTypeString = "Meter Test" };
                Reports.Add(reportModel);
            }
        }
        /// <summary>
        /// One report is added per demand group, and the whole group is passed to either report
        /// type.
        /// </summary>
        protected void LoadDemandIntervalTests(IEnumerable<CustomerDemandIntervalTestGroup> testGroup)
        {
            foreach (CustomerDemandIntervalTestGroup group in testGroup)
            {
                if(Use_Old_Reports)
                {
                    var report = new Reports.DemandTestViewModel();
                    report.LoadTestData(group);
                    Reports.Add(report);
                } else
                {
                    FastReportViewModel reportModel = new FastReportViewModel(group) { TestTypeString = "Demand Test" };
                    Reports.Add(reportModel);
                }
            }
        }
        /// <summary>
        /// Basic meter tests always use the new report format, whatever the setting.
        /// </summary>
        protected void LoadBasicTestDataTests(IEnumerable<BasicMeterTest> basicTestDataCollection)
        {
            foreach (BasicMeterTest test in basicTestDataCollection)
            {
                FastReportViewModel reportModel = new FastReportViewModel(test) { TestTypeString = "Basic Test Data" };
                Reports.Add(reportModel);
            }
        }

        protected void LoadCtRatioTests(IEnumerable<CtRatioTestMaster> tests)
        {
            // The accuracy class is looked up once by key and shared by every legacy report in the
            // loop.
            var userAccuracyClass = dbCtx.CurrentTransformerAccuracyClasses.Find("0.3");
            // Tests are grouped by TestGroupId, giving one report per group. For example, tests
            // with ids 1, 1 and 2 produce two reports.
            foreach (var group in tests.GroupBy(x => x.TestGroupId))
            {
                if (Use_Old_Reports)
                {
                    var report = new Reports.CtTestReportViewModel();
                    report.LoadTestData(group, userAccuracyClass!);
                    Reports.Add(report);
                }
                else
                {
                    // The new format receives the first test's master record and the group key
                    // rather than the tests themselves; true here and false in the PT loader are
                    // the only differences between the two calls.
                    FastReportViewModel reportModel = new FastReportViewModel(group.First().MasterTestRecord, group.Key, true) { TestTypeString = "CT" };
                    Reports.Add(reportModel);
                }
            }
        }
        /// <summary>
        /// A CT component always gets the legacy component report, whatever the setting. It is
        /// stored in ComponentMasterTestRecord so that SaveComment can target it.
        /// </summary>
        protected void LoadComponenetCtTest(PrmComponentMasterTestRecord test)
        {
            ComponentMasterTestRecord = test;
            Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports.CtComponenetTestReportViewModel report = new Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports.CtComponenetTestReportViewModel();
            report.LoadMasterComponenetTestRecord(test);
            Reports.Add(report);
        }
        /// <summary>
        /// One legacy report is added per CT burden measure.
        /// </summary>
        protected void LoadCtBurdenTests(IEnumerable<CtBurdenMeasure> tests)
        {
            foreach (CtBurdenMeasure test in tests)
            {
                var report = new Reports.CtBurdenMeasureViewModel();
                report.LoadTestData(test);
                Reports.Add(report);
            }
        }

        protected void LoadPtRatioTests(IEnumerable<PtRatioTestMaster> tests)
        {
            var userAccuracyClass = dbCtx.CurrentTransformerAccuracyClasses.Find("0.3");
            // Grouping by TestGroupId gives one report per group, the same as in the CT loader.
            foreach (var group in tests.GroupBy(x => x.TestGroupId))
            {
                if (Use_Old_Reports)
                {
                    var report = new Reports.PtRatioTestViewModel();
                    report.LoadTestData(group);
                    Reports.Add(report);

                }
                else
                {
                    FastReportViewModel reportModel = new FastReportViewModel(group.First().MasterTestRecord, group.Key, false) { TestTypeString = "PT" };
                    Reports.Add(reportModel);
                }
            }
        }

        /// <summary>
        /// One legacy report is added per PT burden measure.
        /// </summary>
        protected void LoadPtBurdenTests(IEnumerable<PtBurdenMeasure> tests)
        {
            foreach (PtBurdenMeasure test in tests)
            {
                var report = new Reports.PtBurdenMeasureViewModel();
                report.LoadTestData(test);
                Reports.Add(report);
            }
        }
    }
}
