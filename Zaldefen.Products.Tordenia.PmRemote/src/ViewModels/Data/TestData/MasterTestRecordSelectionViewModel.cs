/*
 * Drives the test-record browser: three lists, one per tab, all fed from a single database
 * context, with commands that open, export, remove and restore the selected rows. LoadRecords runs
 * on a worker through LoadRecordsAsync. It rebuilds the site rows from MasterTestRecords under
 * Filters, then the meter and CT component lists from ComponentMasterTestRecords, and routes every
 * change to a bound list through ThreadingUtils.SafeInvoke. TabControlIndex decides which list the
 * open, remove and restore commands act on, so the selected items a command receives must be that
 * tab's row type. Exports first ask for a folder and then write one PDF per selected record.
 * Removal and restore run inside a database transaction and reload the lists afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using CommunityToolkit.Mvvm.Input;
using Zaldefen.Avalonia.Design;
using Zaldefen.Avalonia.Util;
using Zaldefen.Common;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data;
using ObveDex.Data.Entities;
using ObveDex.Data.Entities.Componants;
using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Data.Entities.Tests.TransformerTests;
using ObveDex.Data.EntitySummary;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export;
using Zaldefen.Products.Tordenia.PmRemote.Services.FastReport;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Filters;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using ObveDex.Data.EfCore;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData
{
    /// <summary>
    /// Keeps one database context for its whole lifetime and answers every command against it. The
    /// three list properties at the end of the class are what the tabs bind to.
    /// </summary>
    public class MasterTestRecordSelectionViewModel : NavigableViewModel
    {

        /// <summary>
        /// Tab indexes compared against TabControlIndex: 0 selects Tests (site rows), 1 selects
        /// MeterComponenetTests and 2 selects CtComponenetTests.
        /// </summary>
        private const int SITE_SECTION = 0;
        private const int METER_SECTION = 1;
        private const int CT_SECTION = 2;


        /// <summary>
        /// Design-time constructor that runs the real constructor against the DummyTestDb and
        /// DummyDialogService singletons, then calls EnsureDesignMode.
        /// </summary>
        public MasterTestRecordSelectionViewModel()
            : this(Singleton<DummyTestDb>.Instance, Singleton<DummyDialogService>.Instance,Singleton<ResourceLocator>.Instance)
        {
            this.EnsureDesignMode();
        }

        protected readonly IDialogService dialogService;
        /// <summary>
        /// Every command uses this one context, including from Task.Run workers. EF Core contexts
        /// do not support concurrent operations, so calls through it must not overlap.
        /// </summary>
        protected readonly TordeniaDbContext dbCtx;
        private ResourceLocator resourceLocator;


        public ICommand PrintMasterTestRecordReportCommand { get; }
        public ICommand ApplyFiltersCommand { get; }
        public ICommand ClearFilterCommand { get; }
        public ICommand BackCommand { get; }

        public IRelayCommand GoToCommand { get; }
        public IRelayCommand<System.Collections.IList> PrintAllCommand { get; }
        public IRelayCommand<System.Collections.IList> PrintAllSummaryCommand { get; }
        public IRelayCommand<System.Collections.IList> HideSummaryCommand { get; }
        public IRelayCommand<System.Collections.IList> UnHideSummaryCommand { get; }
        public ICommand SelectChange { get; }

        private int _matchingTestCount = 0;
        /// <summary>
        /// Set only by LoadMeterComponentTests, so it reports the number of filtered meter
        /// component records, not site or CT rows.
        /// </summary>
        public int MatchingTestCount
        {
            get => _matchingTestCount;
            set => SetProperty(ref _matchingTestCount, value);
        }

        /// <summary>
        ///     Indicates the currently selected tab control.  Note that this is really a Enum member but needs to replate to a tab 
        ///     on a tab control which can not be an enum.  0 = Site Tests, 1 = Meter Component Tests and 2 = CT Component Tests
        /// </summary>
        private int tabControlIndex;
        public int TabControlIndex
        {
            get => tabControlIndex;
            set
            {
                SetProperty(ref tabControlIndex, value);
                // Runs on every assignment, even when SetProperty finds the value unchanged, so
                // the three IsIn flags always follow the index.
                UpdateViewState();
            }
        }

        private bool _isInMeter;
        public bool IsInMeter { get => _isInMeter; set => SetProperty(ref _isInMeter, value); }

        private bool _isInSite = true;
        public bool IsInSite { get => _isInSite; set => SetProperty(ref _isInSite, value); }

        private bool _isInCT;
        public bool IsInCT { get => _isInCT; set => SetProperty(ref _isInCT, value); }

        /// <summary>
        /// Clears all three flags before setting one, so at most one is true. Index 2 leaves only
        /// IsInCT set, and an index outside 0 to 2 leaves all three false.
        /// </summary>
        public void UpdateViewState()
        {
            IsInSite = false;
            IsInMeter = false;
            IsInCT = false;

            switch (TabControlIndex)
            {
                case SITE_SECTION: IsInSite = true; break;
                case METER_SECTION: IsInMeter = true; break;
                case CT_SECTION: IsInCT = true; break;
                default: break;
            }
        }

        public MasterTestRecordSelectionViewModel(TordeniaDbContext dbCtx, IDialogService dialogService,ResourceLocator res)
        {
            try
            {
                // The context is registered in disposables, which ties its release to this view
                // model's own disposal.
                this.dbCtx = disposables.Add(dbCtx);
                this.dialogService = dialogService;
                this.resourceLocator = res;

                this.BackCommand = new RelayCommand(RaiseReleaseFocus);
                this.ApplyFiltersCommand = new AsyncRelayCommand(LoadRecordsAsync);
                this.GoToCommand = new RelayCommand(ShowTestSelection);
                this.PrintAllCommand = new AsyncRelayCommand<System.Collections.IList>(PrintAllAsync);
                // PrintAllSummaryCommand writes each record's summary report (PrintAllSummary);
                // PrintMasterTestRecordReportCommand writes the master record's report.
                PrintAllSummaryCommand = new AsyncRelayCommand<System.Collections.IList>(PrintAllSummaryAsync);
                HideSummaryCommand = new AsyncRelayCommand<System.Collections.IList>(HideSummaries);
                UnHideSummaryCommand = new AsyncRelayCommand<System.Collections.IList>(UnHideSummaries);
                PrintMasterTestRecordReportCommand = new AsyncRelayCommand<System.Collections.IList>(PrintMTRReports);
                this.ClearFilterCommand = new AsyncRelayCommand(ClearFilter);
                // Starts with an empty site list; nothing is loaded until a command calls
                // LoadRecordsAsync.
                this.Tests.Clear();

            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Exports one PDF per selected site row through FastReportService.ExportPDF, whatever the
        /// Admin_Use_Old_Reports setting is.
        /// </summary>
        private async Task PrintMTRReports(System.Collections.IList list)
        {
            // The ids are collected before the folder prompt. The list must hold only MtrProxy
            // items, because Cast throws on anything else, such as component summaries.
            var ids = list.Cast<MtrProxy>().Select(c => c.Id).ToList();

            var saveDir = await  FileSelectionService.GetDirectory();

            // A null or empty directory ends the export with no file written.
            if(string.IsNullOrEmpty(saveDir))
            {
                return;
            }

            foreach(var id in ids)
            {
                // Each id is a separate query. First throws if the record no longer exists, which
                // stops the files that remain.
                var mtr = dbCtx.MasterTestRecords.First(c => c.Id == id);
                // The file name is the site name, a dash and Created formatted as month-day-year,
                // a literal T, then hours-minutes-seconds on a 12-hour clock with no AM/PM marker.
                FastReportService.ExportPDF(Path.Combine(saveDir, mtr.Site.Name + "-" + mtr.Created.ToString("MM-dd-yyyy T hh-mm-ss") + ".pdf"), mtr);
            }


        }
        /// <summary>
        /// Opens the selected row of the current tab in a newly resolved
        /// TestRecordSelectionViewModel. Any exception shows an error dialog instead of escaping.
        /// </summary>
        public void ShowTestSelection()
        {
            try
            {
                // Returns quietly only when all three lists are empty. A non-empty list on another
                // tab is enough to continue.
                if (Tests.Count < 1 && MeterComponenetTests.Count < 1 && CtComponenetTests.Count < 1)
                {
                    return;
                }

                switch (TabControlIndex)
                {
                    case SITE_SECTION:
                        // The site tab falls back to the first row when nothing is selected. If
                        // the site list itself is empty, First throws and the outer handler shows
                        // the error dialog.
                        if (Tests.Selection == null)
                        {
                            Tests.Selection = Tests.First();
                        }

                        // Find returns an entity the context already tracks without querying;
                        // otherwise it loads the record by key.
                        var mtr = dbCtx.MasterTestRecords.Find(Tests.Selection.Id);

                        // A new child is resolved on each open. Its ReleaseFocus is subscribed to
                        // ChildReleasedFocus before SetFocus, so this view model hears when the
                        // child gives up focus.
                        var vm = resourceLocator.ResolveViewModel<TestRecordSelectionViewModel>();
                        try
                        {
                            vm.LoadMasterTestRecord(mtr);
                            vm.ReleaseFocus += this.ChildReleasedFocus;
                            SetFocus(vm);
                        }
                        catch
                        {                            
                            return;
                        }
                        break;
                    case METER_SECTION:
                        {

                            // Unlike the site tab, the component tabs do nothing when no row is
                            // selected.
                            if (MeterComponenetTests.Selection == null)
                            {
                                return;
                            }
                            // Component rows are looked up by ToSummarizeID in
                            // ComponentMasterTestRecords and opened through the same
                            // LoadMasterTestRecord call as site records.
                            var mctr = dbCtx.ComponentMasterTestRecords.Find(MeterComponenetTests.Selection.ToSummarizeID);

                            var mvm = resourceLocator.ResolveViewModel<TestRecordSelectionViewModel>();
                            mvm.LoadMasterTestRecord(mctr);
                            mvm.ReleaseFocus += this.ChildReleasedFocus;
                            SetFocus(mvm);

                            break;
                        }
                    case CT_SECTION:
                        if (CtComponenetTests.Selection == null)
                        {
                            return;
                        }
                        // Same lookup as the meter tab, using the CT list's selection.
                        var ctr = dbCtx.ComponentMasterTestRecords.Find(CtComponenetTests.Selection.ToSummarizeID);

                        var cvm = resourceLocator.ResolveViewModel<TestRecordSelectionViewModel>();
                        cvm.LoadMasterTestRecord(ctr);
                        cvm.ReleaseFocus += this.ChildReleasedFocus;
                            SetFocus(cvm);
                        break;
                }
            }
            catch (Exception ex)
            {
                dialogService.ShowError("Error was encountered while loading record: " + ex.Message, "Report Loading Error");
            }
        }



        /// <summary>
        /// Rebuilds all three lists. It runs on a Task.Run worker and routes changes to the bound
        /// lists through ThreadingUtils.SafeInvoke.
        /// </summary>
        private void LoadRecords()
        {
            try
            {
                // The progress indicator stays open until the site rows and both component lists
                // are rebuilt.
                using (dialogService.ShowIndeterminateProgress(Strings.Str_LoadingDataElipsis))
                {
                    // Clearing first means the list is empty while the query runs, so rows from an
                    // earlier load never mix with new ones.
                    ThreadingUtils.SafeInvoke(this, Tests.Clear);

                    var mtrs = dbCtx.MasterTestRecords.AsQueryable();
                    mtrs = Filters.ApplyFilter(mtrs);
                    // After the user filters, only records with at least one meter, phantom load,
                    // CT ratio or PT ratio test remain. A record holding only customer load,
                    // demand or basic tests is dropped.
                    mtrs = mtrs.Where(x => x.MeterTests.Count() > 0 || x.PhantomLoadTests.Count() > 0 || x.CtRatioTests.Count() > 0 || x.PtRatioTests.Count() > 0);


                    // For SQLite, the filtered records are loaded into memory with ToList, then
                    // sorted oldest first and projected as LINQ to Objects, so the counts below
                    // are computed in memory.
                    if (dbCtx is global::Tordenia.Data.Sqlite.SqliteDbContext)
                    {
                        // CtRatioTests and PtRatioTests count distinct TestGroupId values, not
                        // rows. Five CT ratio rows in groups 1, 1, 2, 2 and 3 give CtRatioTests =
                        // 3.
                        foreach (var test in mtrs.ToList().OrderBy(x => x.Created).Select(x => new MtrProxy()
                        {
                            Id = x.Id,
                            SiteId = x.Site.Name,
                            TestDate = x.Created,
                            Tech1 = x.Technician1,
                            Tech2 = x.Technician2,
                            MeterForm = x.SiteVersion.MeterForm.Id,
                            ServiceDescription = x.SiteVersion.ServiceDescription.Name,
                            CustomerLoadTests = x.CustomerLoadTests.Count(),
                            CustomerDemandTests = x.CustomerDemandIntervalTests.Count(),
                            PhantomLoadTests = x.PhantomLoadTests.Count(),
                            CtRatioTests = x.CtRatioTests.Select(x => x.TestGroupId).Distinct().Count(),
                            PtRatioTests = x.PtRatioTests.Select(x => x.TestGroupId).Distinct().Count(),
                            BasicTestDataCount = x.BasicMeterTests.Count()
                        }))
                        {
                            ThreadingUtils.SafeInvoke(this, () => Tests.Add(test));
                        }
                    }
                    else
                    {
                        // Other providers translate the newest-first order and the whole
                        // projection, counts included, into one database query. Rows therefore
                        // arrive in the opposite order to the SQLite branch.
                        mtrs = mtrs.OrderByDescending(x => x.Created);
                        foreach (var test in mtrs.Select(x => new MtrProxy()
                        {
                            Id = x.Id,
                            SiteId = x.Site.Name,
                            TestDate = x.Created,
                            Tech1 = x.Technician1,
                            Tech2 = x.Technician2,
                            MeterForm = x.SiteVersion.MeterForm.Id,
                            ServiceDescription = x.SiteVersion.ServiceDescription.Name,
                            CustomerLoadTests = x.CustomerLoadTests.Count(),
                            CustomerDemandTests = x.CustomerDemandIntervalTests.Count(),
                            PhantomLoadTests = x.PhantomLoadTests.Count(),
                            CtRatioTests = x.CtRatioTests.Select(x => x.TestGroupId).Distinct().Count(),
                            PtRatioTests = x.PtRatioTests.Select(x => x.TestGroupId).Distinct().Count(),
                            BasicTestDataCount = x.BasicMeterTests.Count()})
                            )
                        {
                            ThreadingUtils.SafeInvoke(this, () => Tests.Add(test));
                        }
                    }

                    // The component lists load only after the site rows, and their queries run
                    // inside the SafeInvoke call.
                    ThreadingUtils.SafeInvoke(this, () => LoadMeterComponentTests());

                    ThreadingUtils.SafeInvoke(this, () => LoadCtComponenetTests());
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Blocking export of the selected site rows. It is meant to run on the worker that
        /// PrintAllAsync starts.
        /// </summary>
        public void PrintAll(System.Collections.IList toEnter)
        {
            // .Result blocks this worker until the folder choice returns.
            string saveDir = FileSelectionService.GetDirectory().Result;

            foreach (var mtr in toEnter.OfType<MtrProxy>())
            {
                // Each record has its own try, so one failed export does not stop the records
                // after it.
                try 
                {

                    // The application setting chooses the EntityPDFPrinterService reports or
                    // FastReportService.ExportMTR for every record in the loop.
                    if (Settings.Default.Admin_Use_Old_Reports)
                    {
                        EntityPDFPrinterService.PrintMasterTestRecord(dbCtx, mtr.Id, saveDir);
                    }
                    else
                    {
                        // Waiting on each FastReport export makes the records export one at a
                        // time, in list order.
                        ThreadingUtils.SafeInvokeAsync(this, async () =>
                        {   
                            FastReportService.ExportMTR(saveDir, dbCtx.MasterTestRecords.First(c => c.Id == mtr.Id));
                        }).Wait();
                    }
                }
                catch(Exception ex)
                {

                }
            }
        }


        /// <summary>
        /// Builds the summary name from the site name and the creation date only, for example a
        /// site named North gives North_Summary_ followed by the date and .pdf. Records of one site
        /// created on the same day share a name.
        /// </summary>
        private string GetSummaryReportName(string dirName, MasterTestRecord mtr)
        {
            return Path.Combine(dirName, mtr.Site.Name + "_Summary_" + mtr.Created.ToString("MM-dd-yyyy") + ".pdf");
        }
        /// <summary>
        /// Same flow as PrintAll but for summary reports. It has no per-record catch, so an
        /// exception ends the loop and faults the returned Task.
        /// </summary>
        public void PrintAllSummary(System.Collections.IList toEnter)
        {
            string saveDir = FileSelectionService.GetDirectory().Result;

            // A cancelled folder choice ends the export with no file written.
            if (string.IsNullOrEmpty(saveDir))
            {
                return;
            }

            foreach (var mtr in toEnter.OfType<MtrProxy>())
            {
                if (Settings.Default.Admin_Use_Old_Reports)
                {
                    EntityPDFPrinterService.PrintMasterTestRecordSummary(dbCtx, mtr.Id, saveDir);
                }
                else
                {
                    // FirstOrDefault plus the null check skips ids whose record has been removed
                    // since the list was loaded.
                    var actual_mtr = dbCtx.MasterTestRecords.FirstOrDefault(c => c.Id == mtr.Id);


                    if (actual_mtr != null)
                    {
                        ThreadingUtils.SafeInvokeAsync(this, async () =>
                        {
                            FastReportService.ExportPDF(GetSummaryReportName(saveDir, actual_mtr), new SummaryTestBase(actual_mtr) { MasterTestRecord = actual_mtr });
                        }).Wait();
                    }

                }
            }
        }

        /// <summary>
        /// Runs PrintAll on a thread-pool worker so its blocking waits stay off the calling thread.
        /// </summary>
        public Task PrintAllAsync(System.Collections.IList toPrint)
        {
            using (dialogService.ShowIndeterminateProgress("Printing..."))
            {
                return Task.Run(() => PrintAll(toPrint));
            }
        }

        /// <summary>
        /// Runs PrintAllSummary on a thread-pool worker for the same reason.
        /// </summary>
        public Task PrintAllSummaryAsync(System.Collections.IList toPrint)
        {
            return Task.Run(() => PrintAllSummary(toPrint));
        }

        /// <summary>
        /// A read-only row for the site list. Id links back to MasterTestRecords, and the other
        /// fields are snapshots taken at load time, so they go stale until the next reload.
        /// </summary>
        public record MtrProxy
        {
            public long Id { get; init; }
            public string SiteId { get; init; }
            public DateTimeOffset TestDate { get; init; }
            public string Tech1 { get; init; }
            public string Tech2 { get; init; }
            /// <summary>
            /// Holds the meter form's Id, not a display name.
            /// </summary>
            public long MeterForm { get; init; }
            public string ServiceDescription { get; init; }
            public int CustomerLoadTests { get; init; }
            public int CustomerDemandTests { get; init; }
            public int PhantomLoadTests { get; init; }
            /// <summary>
            /// Counts of distinct test groups, not of individual ratio rows.
            /// </summary>
            public int CtRatioTests { get; init; }
            public int PtRatioTests { get; init; }
            public int BasicTestDataCount { get; init; }
        }


        /// <summary>
        /// Permanently removes the selected records of the current tab after a Yes/No confirmation.
        /// Everything is done in one transaction on a worker.
        /// </summary>
        public async Task HideSummaries(System.Collections.IList toHide)
        {
            // Answering No returns without touching the database or reloading.
            if (await dialogService.ShowMessage(Strings.Prompt_AreYouSureRecords, "Are you sure", "Yes", "No"))
            {
                await Task.Run(async () =>
                {
                    // The transaction groups every removal of a batch, so a failure rolls back the
                    // whole batch.
                    using (var transaction = dbCtx.Database.BeginTransaction())
                    {
                        try
                        {
                            // TabControlIndex is read when the worker runs, and the list passed in
                            // must match that tab's row type for Cast to succeed.
                            if (TabControlIndex == SITE_SECTION)
                            {
                                var ids = toHide.Cast<MtrProxy>().Select(c => c.Id).ToList();

                                // Include loads each test's Details so they are tracked along with
                                // the parent test when it is removed.
                                var ctRatioTests = dbCtx.CtRatioTests.Where(c => ids.Contains(c.MasterTestRecord.Id)).Include(c => c.Details);
                                dbCtx.CtRatioTests.RemoveRange(ctRatioTests);

                                var ptRatioTests = dbCtx.PtRatioTests.Where(c => ids.Contains(c.MasterTestRecord.Id)).Include(c => c.Details);
                                dbCtx.PtRatioTests.RemoveRange(ptRatioTests);

                                var meterTests = dbCtx.MeterTests.Where(c => ids.Contains(c.MasterTestRecord.Id));
                                dbCtx.MeterTests.RemoveRange(meterTests);

                                var phantomTests = dbCtx.Set<PhantomLoadTestGroup>().Where(c => ids.Contains(c.MasterTestRecord.Id));
                                dbCtx.Set<PhantomLoadTestGroup>().RemoveRange(phantomTests);

                                var demandIntervalTests = dbCtx.Set<CustomerDemandIntervalTestGroup>().Where(c => ids.Contains(c.MasterTestRecord.Id));
                                dbCtx.Set<CustomerDemandIntervalTestGroup>().RemoveRange(demandIntervalTests);                    


                                // The parent records are removed last, after their dependent test
                                // rows. A single SaveChanges writes all of these deletions
                                // together.
                                var mtrs = dbCtx.MasterTestRecords.Where(c => ids.Contains(c.Id));
                                dbCtx.MasterTestRecords.RemoveRange(mtrs);
                                dbCtx.SaveChanges();
                            }
                            else if (TabControlIndex == METER_SECTION)
                            {
                                // Component rows are identified by ToSummarizeID, the key of the
                                // ComponentMasterTestRecords row behind each summary.
                                var ids = toHide.Cast<MeterComponantTestSummary>().Select(c => c.ToSummarizeID).ToList();

                                var mtrs = dbCtx.ComponentMasterTestRecords.Where(c => ids.Contains(c.Id));

                                // Each record's ComponentTests are marked for removal before the
                                // records themselves.
                                foreach (var mtr in mtrs)
                                {
                                    dbCtx.RemoveRange(mtr.ComponentTests);
                                }
                                dbCtx.ComponentMasterTestRecords.RemoveRange(mtrs);
                                dbCtx.SaveChanges();
                            }
                            else if (TabControlIndex == CT_SECTION)
                            {
                                var ids = toHide.Cast<CtComponantTestSummary>().Select(c => c.ToSummarizeID).ToList();

                                var mtrs = dbCtx.ComponentMasterTestRecords.Where(c => ids.Contains(c.Id));

                                foreach (var mtr in mtrs)
                                {
                                    dbCtx.RemoveRange(mtr.ComponentTests);
                                }
                                dbCtx.ComponentMasterTestRecords.RemoveRange(mtrs);
                                dbCtx.SaveChanges();
                            }
                            // Commits whichever branch ran. An index outside 0 to 2 commits an
                            // empty transaction.
                            transaction.Commit();
                        }
                        catch(Exception ex)
                        {
                            // A rollback discards every removal in the batch, and the exception
                            // goes no further.
                            transaction.Rollback();
                        }
                    }
                });

                // The lists are reloaded whether the transaction committed or rolled back.
                await LoadRecordsAsync();
            }
        }


        /// <summary>
        /// Runs on a worker with no confirmation prompt. Each branch uses its own transaction and
        /// reloads only after a successful commit.
        /// </summary>
        public async Task UnHideSummaries(System.Collections.IList toUnHide)
        {
            await Task.Run(async () =>
            {
                if (TabControlIndex == SITE_SECTION)
                {
                    var ids = toUnHide.Cast<MtrProxy>().Select(c => c.Id).ToList();

                    var mtrs = dbCtx.MasterTestRecords.Where(c => ids.Contains(c.Id));
                    using (var transaction = dbCtx.Database.BeginTransaction())
                    {
                        try
                        {
                            foreach (var mtr in mtrs)
                            {
                                // Marking an entry Modified makes SaveChanges write all of the
                                // record's current property values back as an update.
                                dbCtx.Entry(mtr).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                            }
                            dbCtx.SaveChanges();
                            transaction.Commit();
                            // The reload runs after the commit, so the refreshed lists read the
                            // saved state.
                            await LoadRecordsAsync();
                        }
                        catch (Exception ex)
                        {
                            transaction.Rollback();
                        }
                    }
                }
                else if (TabControlIndex == METER_SECTION || TabControlIndex == CT_SECTION)
                {
                    // The meter and CT tabs both list component records, under their own summary type.
                    var ids = TabControlIndex == METER_SECTION
                        ? toUnHide.Cast<MeterComponantTestSummary>().Select(c => c.ToSummarizeID).ToList()
                        : toUnHide.Cast<CtComponantTestSummary>().Select(c => c.ToSummarizeID).ToList();

                    var mtrs = dbCtx.ComponentMasterTestRecords.Where(c => ids.Contains(c.Id));
                    using (var transaction = dbCtx.Database.BeginTransaction())
                    {
                        try
                        {
                            foreach (var mtr in mtrs)
                            {
                                dbCtx.Entry(mtr).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                            }
                            dbCtx.SaveChanges();
                            transaction.Commit();
                            await LoadRecordsAsync();
                        }
                        catch (Exception ex)
                        {
                            transaction.Rollback();
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Resets both the site and meter component filters, then rebuilds every list.
        /// </summary>
        public async Task ClearFilter()
        {
            Filters.ClearFilter();
            MeterFilters.ClearFilter();
            // Task.Run with an async delegate returns a task that completes only when the reload
            // itself finishes, so callers awaiting ClearFilter wait for the full reload.
            await Task.Run(LoadRecordsAsync);
        }


        /// <summary>
        /// Every command that refreshes the lists goes through here, so LoadRecords always runs on
        /// a thread-pool worker.
        /// </summary>
        public Task LoadRecordsAsync()
        {
            return Task.Run(LoadRecords);
        }

        #region Meter Test Records
        /// <summary>
        /// The user filter for the meter component tab, applied only in LoadMeterComponentTests.
        /// </summary>
        public MeterComponantMasterTestRecordFilter MeterFilters { get; } = new MeterComponantMasterTestRecordFilter();


        /// <summary>
        /// Runs inside a SafeInvoke call from LoadRecords. It clears the list, keeps
        /// ComponentType.Meter records, applies MeterFilters, then fills the list.
        /// </summary>
        private void LoadMeterComponentTests()
        {
            this.MeterComponenetTests.Clear();
            var meterTests = dbCtx.ComponentMasterTestRecords.Where(c => c.ComponentType == ComponentTypes.Meter);
            meterTests = MeterFilters.ApplyFilter(meterTests);

            // Count and AddRange each enumerate the query, so the database is queried twice and
            // the count can differ from the rows added if data changes in between.
            MatchingTestCount = meterTests.Count();
            MeterComponenetTests.AddRange(meterTests.Select(c => new MeterComponantTestSummary(c)));
        }
        #endregion Meter Test Records
        #region CT Tests
        /// <summary>
        /// Lists transformer component records. No user filter applies to this list.
        /// </summary>
        private void LoadCtComponenetTests()
        {
            this.CtComponenetTests.Clear();
            // Records without any ComponentTests are left out.
            var cts = dbCtx.ComponentMasterTestRecords.Where(c => c.ComponentType == ComponentTypes.CT).Where(c => c.ComponentTests.Count() > 0);
            CtComponenetTests.AddRange(cts.Select(c => new CtComponantTestSummary(c)));

        }
        #endregion CT Tests
        #region Filter Record List
        /// <summary>
        /// The filter for the site list. LoadRecords applies it to MasterTestRecords before
        /// narrowing to records that have tests.
        /// </summary>
        public MasterTestRecordFilter Filters { get; } = new MasterTestRecordFilter() { EnableSiteFiltering = true };
        #endregion Filter Record List

        #region Records

        /// <summary>
        ///     Represents the Meter Site Records 
        /// </summary>
        public ItemSelectViewModel<MtrProxy> Tests { get; } = new ItemSelectViewModel<MtrProxy>();

        /// <summary>
        ///     Represents the results of a Meter Component Test
        /// </summary>
        public ItemSelectViewModel<MeterComponantTestSummary> MeterComponenetTests { get; } = new ItemSelectViewModel<MeterComponantTestSummary>();

        /// <summary>
        ///     Represents the results of a CT Test
        /// </summary>
        public ItemSelectViewModel<CtComponantTestSummary> CtComponenetTests { get; } = new ItemSelectViewModel<CtComponantTestSummary>();
        #endregion
    }
}
