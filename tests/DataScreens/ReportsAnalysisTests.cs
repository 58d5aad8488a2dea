/*
 * Print all / print summaries from the record browser and site notifications, driven from
 * MainViewModel as the program opens them. The OS folder picker answers with a temp folder.
 */
using System.Collections;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Headless.XUnit;
using Avalonia.VisualTree;
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.FastReport;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Analysis;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData;
using static Tests.DataScreens.DataScreensTests;
using static Tests.PmRemote.PmRemoteTestEnv;

namespace Tests.DataScreens;

public class ReportsAnalysisTests
{
    // Print all writes one PDF per reported test of the record (two of one type apart, the CT
    // and PT groups too); print summaries writes the record's summary report.
    [AvaloniaFact]
    public async Task PrintAll_AndPrintSummaries_WriteTheirPdfs()
    {
        var main = StartProgram("print.db");
        var db = ResourceLocator.StaticResolve<TordeniaDbContext>();
        var record = SiteVisit(db, "South");
        ((OpenMasterTestRecord)record).AddCustomerLoad().Build();
        db.SaveChanges();
        await Run(main.ViewTestDataCommand);
        var browser = Assert.IsType<MasterTestRecordSelectionViewModel>(main.Focus);
        Assert.True(WaitFor(() => browser.Tests.Count == 1)); // the rows are added on the UI thread
        var dir = Directory.CreateDirectory(TempFile("picked")).FullName;
        OsDialogs.Answer(dir);

        var print = Run(browser.PrintAllCommand, new ArrayList(browser.Tests.ToList()));
        Assert.True(WaitFor(() => print.IsCompleted));
        await print;
        var names = Directory.GetFiles(dir).Select(Path.GetFileName).ToList();
        Assert.Equal(2, names.Count(x => x.StartsWith("South_CustomerLoadTest_")));
        Assert.Single(names, x => x.StartsWith("South_PhantomLoadTest_"));
        Assert.Single(names, x => x.StartsWith("South_CtRatioTestMaster_"));
        Assert.Single(names, x => x.StartsWith("South_PtRatioTestMaster_"));
        // An export that fails (its folder is gone) fails to its caller.
        Assert.ThrowsAny<IOException>(() => FastReportService.ExportMTR(Path.Combine(dir, "gone"), record));

        var summaries = Run(browser.PrintAllSummaryCommand, new ArrayList(browser.Tests.ToList()));
        Assert.True(WaitFor(() => summaries.IsCompleted));
        await summaries;
        var summary = Assert.Single(Directory.GetFiles(dir, "South_Summary_*.pdf"));
        var expected = TempFile("summary.pdf");
        FastReportService.ExportPDF(expected, new SummaryTestBase(record) { MasterTestRecord = record });
        Assert.Equal(File.ReadAllBytes(expected), File.ReadAllBytes(summary));

        // Cancelling the folder choice ends print summaries with nothing written and no error.
        OsDialogs.Answer(null);
        var cancelled = Run(browser.PrintAllSummaryCommand, new ArrayList(browser.Tests.ToList()));
        Assert.True(WaitFor(() => cancelled.IsCompleted));
        await cancelled;
        Assert.Single(Directory.GetFiles(dir, "South_Summary_*.pdf"));
    }

    // The old-style report of a record's ungrouped CT test holds that record's ungrouped tests
    // only, not those of another record.
    [AvaloniaFact]
    public void OldCtReport_OfAnUngroupedTest_HoldsItsRecordsTestsOnly()
    {
        StartProgram("old-ct.db");
        var db = ResourceLocator.StaticResolve<TordeniaDbContext>();
        var tests = new[] { "First", "Second" }.Select(site =>
        {
            var ct = ((OpenMasterTestRecord)SiteVisit(db, site)).AddCtRatioTest(0);
            (ct.TestGroupId, ct.Phase) = (null, ObveDex.Model.PhaseIndex.A);
            ct.Details.Add(new() { Burden = 0, Primary = 100, Secondary = 2.5 });
            return ct.Build();
        }).ToList();
        tests[1].Created = tests[0].Created.AddDays(1);
        db.SaveChanges();

        var report = typeof(Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export.EntityPDFPrinterService)
            .GetMethod("GenerateReport", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)!.Invoke(null, [tests[0]]);
        Assert.Equal(tests[0].Created, Assert.IsType<Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports.CtTestReportViewModel>(report).TestDate);
    }

    // A start and a stop date ticked in the record browser's filters and applied
    // list the records made on those days, both days included, from the SQLite database.
    [AvaloniaFact]
    public async Task RecordFilter_StartAndStopDates_ListTheRecordsOfThoseDays()
    {
        var main = StartProgram("dates.db");
        var db = ResourceLocator.StaticResolve<TordeniaDbContext>();
        foreach (var (site, day, hour) in new[] { ("Before", 9, 23), ("First", 10, 0), ("Last", 11, 23), ("After", 12, 0) })
            SiteVisit(db, site).Created = new DateTimeOffset(2024, 3, day, hour, 30, 0, TimeSpan.Zero);
        db.SaveChanges();
        await Run(main.ViewTestDataCommand);
        var browser = Assert.IsType<MasterTestRecordSelectionViewModel>(main.Focus);
        Assert.True(WaitFor(() => browser.Tests.Count == 4));
        var window = Open(browser);
        var dates = window.GetVisualDescendants().OfType<Zaldefen.Avalonia.Controls.DateRangePicker>().Single(x => x.DataContext == browser.Filters.TestDate);
        (dates.FilterStartDate, dates.StartDate) = (true, new DateTimeOffset(2024, 3, 10, 0, 0, 0, TimeSpan.Zero));
        (dates.FilterStopDate, dates.StopDate) = (true, new DateTimeOffset(2024, 3, 11, 0, 0, 0, TimeSpan.Zero));
        Click(window, window.GetVisualDescendants().OfType<Button>().Single(b => b.Command == browser.ApplyFiltersCommand));
        Assert.True(WaitFor(() => !((CommunityToolkit.Mvvm.Input.IAsyncRelayCommand)browser.ApplyFiltersCommand).IsRunning && browser.Tests.Count == 2));
        window.Close();
        Assert.Equal(["First", "Last"], browser.Tests.Select(x => x.SiteId).Order());
    }

    // The dashboard opened from the main window adds a notification made in its editor
    // dialog (analysed over the sites and selected) and removes the selected one.
    [AvaloniaFact]
    public async Task Dashboard_AddsAndRemovesANotification()
    {
        var main = StartProgram("dashboard.db");
        SiteVisit(ResourceLocator.StaticResolve<TordeniaDbContext>(), "Low");
        main.GoDashboardCommand.Execute(null);
        var dashboard = Assert.IsType<SiteAnalysisViewModel>(main.Focus);
        Show(dashboard);

        var add = Run(dashboard.AddSiteNotificationCommand);
        Assert.True(WaitFor(() => main.DialogViewModel is SiteNotificationCreationViewModel));
        var editor = (SiteNotificationCreationViewModel)main.DialogViewModel;
        Show(editor);
        editor.Name = "Under 100 %";
        editor.AnalysisPointSummaries[0].Value = 100;
        editor.AnalysisPointSummaries[0].MyOperatorType = SiteNotificationCreationViewModel.AnalysisPointSummary<ObveDex.Data.Entities.Tests.MeterTests.MeterTest>.OperatorType.LessThan;
        editor.SaveCommand.Execute(null);
        Assert.True(WaitFor(() => add.IsCompleted));
        await add;
        Assert.Equal(3, dashboard.SiteNotifications.Count);
        Assert.Equal("Under 100 %", dashboard.SelectedNotification.Name);
        Assert.Equal("Low", Assert.Single(dashboard.Summaries).SiteId);

        dashboard.RemoveSiteNotificationCommand.Execute(null);
        Assert.DoesNotContain(dashboard.SiteNotifications, x => x.Name == "Under 100 %");
        dashboard.SelectedNotification = null;
        Assert.Null(dashboard.Summaries);
    }
}
