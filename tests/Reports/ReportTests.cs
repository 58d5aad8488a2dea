/*
 * Test reports: FastReportFacade turns one saved basic meter test into a report bitmap and a
 * report PDF (through the FastReport stand-in and the .frx templates PmRemote ships), read back here.
 */
using Avalonia.Headless.XUnit;
using Microsoft.EntityFrameworkCore;
using ObveDex.Data.Entities.Componants;
using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Data.Entities.Tests.TransformerTests;
using ObveDex.Model;
using SkiaSharp;
using Tordenia.Data.Sqlite;
using Tordenia.Drawing.VectorDiagram;
using Tordenia.FastReport;
using Tordenia.FastReport.ReportData;

namespace Tests.Reports;

public class ReportTests
{
    /// <summary>A basic meter test (230 V / 5 A per phase) on a new site, saved to and read back from a new SQLite database.</summary>
    private static BasicMeterTest SavedTest(string dbFile, Action<OpenMasterTestRecord>? addTests = null)
    {
        using (var db = new SqliteDbContext($"Data Source={dbFile};Pooling=False"))
        {
            db.Database.Migrate();
            // Saved as the site editor does: the site first, then its version.
            var site = new Site.Builder { Name = "Report Site" }.Build();
            db.Sites.Add(site);
            db.SaveChanges();
            var version = site.GetNewVersion();
            version.ServiceDescription = db.ServiceDescriptions.Include(x => x.AnsiServiceTypes).AsEnumerable().First(x => x.AnsiServiceTypes.Any());
            version.ServiceType = version.ServiceDescription.AnsiServiceTypes.First();
            version.MeterForm = db.MeterForms.First();
            version.Customer = "Customer One";
            var record = version.Build().CreateNewTestRecord();
            record.Technician1 = "Ann";
            record.AnalyzerSerial = "PM-7";
            var open = record.Build();
            var test = open.AddBasicMeterTest();
            for (var p = 0; p < 3; p++)
            {
                var phase = (ObveDex.Model.PhaseIndex)p;
                (test.Voltage[phase].Magnitude, test.Voltage[phase].Phase) = (230, 120 * p);
                (test.Current[phase].Magnitude, test.Current[phase].Phase) = (5, 120 * p + 30);
            }
            test.PercentRegistration = 99.5;
            test.Build();
            addTests?.Invoke(open);
            db.MasterTestRecords.Add(open);
            db.SaveChanges();
        }
        var ctx = new SqliteDbContext($"Data Source={dbFile};Pooling=False");
        return ctx.MasterTestRecords.Include(x => x.MeterTests).Include(x => x.SiteVersion.Site)
            .Include(x => x.SiteVersion.ServiceType).Include(x => x.SiteVersion.ServiceDescription)
            .Single().MeterTests.OfType<BasicMeterTest>().Single();
    }

    [AvaloniaFact]
    public void TestReportAsBitmapAndPdf()
    {
        var dir = Directory.CreateTempSubdirectory("reports-");
        try
        {
            var test = SavedTest(Path.Combine(dir.FullName, "db.sqlite"));
            var facade = new FastReportFacade(new VectorDiagramGenerator());
            int pages;

            using (var bitmap = facade.GetReportBitmap(test))
            using (var png = new MemoryStream())
            {
                bitmap.Save(png);
                png.Position = 0;
                using var page = SKBitmap.Decode(png);
                // Letter pages at 300 dpi, one under another.
                Assert.Equal((2550, 0), (page.Width, page.Height % 3300));
                Assert.Contains(SKColors.Red, page.Pixels);
                pages = page.Height / 3300;
            }

            var pdf = facade.ExportTest(test, Path.Combine(dir.FullName, "report.pdf"));
            var text = File.ReadAllText(pdf.FullName, System.Text.Encoding.Latin1);
            Assert.StartsWith("%PDF-", text);
            Assert.Equal(pages, System.Text.RegularExpressions.Regex.Matches(text, @"/Type\s*/Page\b").Count);
        }
        finally
        {
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            dir.Delete(true);
        }
    }

    // A record's report holds one CT ratio report per test group, not one per phase test, also for
    // a group with no A-phase test (CTs on phases B and C only).
    [Fact]
    public void RecordReportHasOneCtReportPerTestGroup()
    {
        var dir = Directory.CreateTempSubdirectory("reports-");
        try
        {
            var dbFile = Path.Combine(dir.FullName, "db.sqlite");
            SavedTest(dbFile, open =>
            {
                foreach (var (group, phase) in new[] { (1L, PhaseIndex.A), (1L, PhaseIndex.B), (1L, PhaseIndex.C), (2L, PhaseIndex.B), (2L, PhaseIndex.C) })
                {
                    var ct = open.AddCtRatioTest(group);
                    ct.Phase = phase;
                    ct.Details.Add(new() { Burden = 0, Primary = 100, Secondary = 2.5 });
                    ct.Details.Add(new() { Burden = 0.5, Primary = 100, Secondary = 2.49 });
                    ct.Build();
                }
            });
            using var ctx = new SqliteDbContext($"Data Source={dbFile};Pooling=False");
            var record = ctx.MasterTestRecords.Include(x => x.CtRatioTests).ThenInclude(x => x.Details)
                .Include(x => x.SiteVersion.Site).Include(x => x.SiteVersion.ServiceType).Single();

            var report = new MasterTestRecord_ReportData(record, new VectorDiagramGenerator());

            Assert.Equal(2, report.CT_Tests.Count);
            Assert.Equal((2, 0, 2), (report.CT_Tests[0].A_Phase.Details.Count, report.CT_Tests[1].A_Phase.Details.Count, report.CT_Tests[1].C_Phase.Details.Count));
        }
        finally
        {
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            dir.Delete(true);
        }
    }

    // A component CT test's ratio error is a percent, as on the site CT report: 100 / 2.49 * 5 against 200 is 0.402 %.
    [Fact]
    public void ComponentCtReportGivesTheErrorInPercent()
    {
        var test = new PrmCTComponetTest.Builder { Details = [new PrmCtComponentTestDetail { Burden = 0.5, Primary = 100, Secondary = 2.49 }] }.Build();

        var detail = new CTRatioComponent_ReportData(test, 200).A_Phase.Details.Single();

        Assert.Equal(("0.402", 0.4016), (detail.PhaseError_Percent, Math.Round(detail.Actual_PhaseError_Percent, 4)));
    }

    // A data source registered on a template is saved in it: through the facade in the template of
    // the data's report, through the service in the template file given.
    [AvaloniaFact]
    public void RegisteredDataSourceIsSavedInTheTemplate()
    {
        Tests.DataScreens.DataScreensTests.StartProgram("register.db");
        var template = Path.Combine(AppContext.BaseDirectory, "Resources", "CTRatioTest_NoSite.frx");
        var given = File.ReadAllBytes(template);
        var copy = Path.Combine(Directory.CreateTempSubdirectory("reports-").FullName, "copy.frx");
        File.Copy(template, copy);
        try
        {
            var test = new PrmCTComponetTest.Builder { Details = [new PrmCtComponentTestDetail { Burden = 0.5, Primary = 100, Secondary = 2.49 }] }.Build();
            new FastReportFacade(new VectorDiagramGenerator()).RegisterDataSource(new CTRatioComponent_ReportData(test, 200), "Extra");
            Zaldefen.Products.Tordenia.PmRemote.Services.FastReport.FastReportService.RegisterData(test, copy, "Extra");
            foreach (var file in new[] { template, copy })
            {
                using var report = new FastReport.Report();
                report.Load(file);
                Assert.True(report.GetDataSource("Extra")?.Enabled, file);
            }
        }
        finally
        {
            File.WriteAllBytes(template, given);
            Directory.Delete(Path.GetDirectoryName(copy)!, true);
        }
    }

    // A meter component record whose meter is not in the database (as a legacy import leaves it), with a test
    // that names no service type, still gives its report: three rows per point, unlabelled.
    [Fact]
    public void MeterComponentReportWithoutMeterOrServiceType()
    {
        var group = new PrmComponentTestGroup();
        var test = new PrmMeterComponentTest.Builder { TestGroup = group, Label = "FL" }.Build();
        group.Tests.Add(test);
        var record = new PrmComponentMasterTestRecord.Builder { ComponentTests = [test], ComponentType = ComponentTypes.Meter }.Build();

        var report = new MeterComponent_ReportData(record, new VectorDiagramGenerator());

        Assert.Equal(3, report.TestPoints.Single().TestDataRows.Count(r => r.PhaseVName == ""));
    }
}
