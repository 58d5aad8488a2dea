/*
 * PmRemote's data screens driven through their view models as the program joins
 * them: MainViewModel opens each screen, the screens' commands do the work on a temp SQLite
 * database, and each screen's view is built as the ViewLocator pairs it.
 */
using System.Collections;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.VisualTree;
using Microsoft.EntityFrameworkCore;
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Entities.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export;
using Zaldefen.Products.Tordenia.PmRemote.Services.FastReport;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Config;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Export;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Setups;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Sites;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Sites.Components;
using static Tests.PmRemote.PmRemoteTestEnv;

namespace Tests.DataScreens;

public class DataScreensTests
{
    /// <summary>The view the ViewLocator builds for a view model, shown once in a window (its markup loaded and bound).</summary>
    internal static void Show(object vm)
    {
        var view = new ViewLocator().Build(vm);
        Assert.IsNotType<TextBlock>(view);
        var window = new Window { Content = view, DataContext = vm, Width = 1280, Height = 900 };
        window.Show();
        WaitFor(() => true);
        window.Close();
    }

    /// <summary>
    /// The view of a view model in a window that stays open, drawn as in App: the screens inside
    /// built by the locator, the grids and the editors by their templates.
    /// </summary>
    internal static Window Open(object vm)
    {
        var window = new Window { Width = 1280, Height = 900 };
        window.DataTemplates.Add(new ViewLocator());
        foreach (var styles in new[] { "avares://Avalonia.Controls.DataGrid/Themes/Simple.xaml", "avares://PmRemote/Views/Templates.axaml" })
            window.Styles.Add(new Avalonia.Markup.Xaml.Styling.StyleInclude(new Uri("avares://Tests")) { Source = new Uri(styles) });
        (window.DataContext, window.Content) = (vm, new ViewLocator().Build(vm));
        window.Show();
        WaitFor(() => true);
        return window;
    }

    /// <summary>Runs an (async) command to its end, so that its exceptions surface.</summary>
    internal static Task Run(System.Windows.Input.ICommand command, object? parameter = null) =>
        command is CommunityToolkit.Mvvm.Input.IAsyncRelayCommand a ? a.ExecuteAsync(parameter) : Task.Run(() => command.Execute(parameter));

    /// <summary>
    /// Saves an editor as its Save button does (the command runs off the UI thread); an error
    /// dialog instead of the end of the command fails the test with the dialog's text.
    /// </summary>
    internal static async Task Confirm(MainViewModel main, Zaldefen.Mvvm.ViewModel.SelectionViewModel<long> editor)
    {
        var save = Run(editor.ConfirmCommand);
        WaitFor(() => save.IsCompleted || main.DialogViewModel is not null);
        Assert.True(save.IsCompleted, string.Join(" ", (main.DialogViewModel as Zaldefen.Mvvm.Services.Dialog.DialogViewModel)?.Lines ?? []));
        await save;
    }

    /// <summary>One database created, migrated and seeded as at the program's first start; each test starts on a copy.</summary>
    internal static readonly Lazy<string> NewDatabase = new(() =>
    {
        var file = TempFile("seeded.db");
        var factory = new Tordenia.Data.Sqlite.SqliteDbProviderFactory(file);
        Assert.Equal(ObveDex.Data.Services.IDbProivderFactory.DbConnectionStatus.Success, factory.TestConnection());
        Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
        return file;
    });

    /// <summary>The program on a new database file, tested (created, migrated, seeded) as App does at start.</summary>
    internal static MainViewModel StartProgram(string name)
    {
        var file = TempFile(name);
        File.Copy(NewDatabase.Value, file);
        var locator = Locator(file);
        Assert.Equal(ObveDex.Data.Services.IDbProivderFactory.DbConnectionStatus.Success, locator.Resolve<ObveDex.Data.Services.IDbProivderFactory>().TestConnection());
        return locator.MainViewModel;
    }

    /// <summary>
    /// A site visit as a field test run leaves it: a site with its version, and one test record
    /// holding a test of each kind (customer load, overall, demand, phantom load, CT/PT ratio and
    /// burden), saved through the program's context.
    /// </summary>
    internal static MasterTestRecord SiteVisit(TordeniaDbContext db, string siteName)
    {
        var site = new Site.Builder { Name = siteName }.Build();
        db.Sites.Add(site);
        db.SaveChanges();
        var version = site.GetNewVersion();
        version.ServiceDescription = db.ServiceDescriptions.Include(x => x.AnsiServiceTypes).AsEnumerable().First(x => x.AnsiServiceTypes.Any());
        version.ServiceType = version.ServiceDescription.AnsiServiceTypes.First();
        version.MeterForm = db.MeterForms.First();
        version.Customer = "Customer " + siteName;
        version.ManualKt = 1.8;
        var builder = version.Build().CreateNewTestRecord();
        builder.Technician1 = "Ann";
        builder.AnalyzerSerial = "PM-7";
        var record = builder.Build();
        var cl = record.AddCustomerLoad();
        (cl.PercentRegistration, cl.PulsesActual, cl.PulsesExpected, cl.Duration) = (99.5, 199, 200, TimeSpan.FromMinutes(5));
        cl.Build();
        record.AddOverall().Build();
        var demand = record.AddCustomerDemandInterval();
        demand.Tests.Add(new() { IntervalIndex = 1, Duration = TimeSpan.FromMinutes(15) });
        demand.Tests.Add(new() { IntervalIndex = 2, Duration = TimeSpan.FromMinutes(15) });
        demand.Build();
        var pl = record.AddPhantomLoad();
        pl.Tests.Add(new() { TestIndex = 1, Label = "Full", DriveVoltage = 120, DriveCurrent = 2.5 });
        pl.Build();
        var ct = record.AddCtRatioTest(1);
        ct.Phase = ObveDex.Model.PhaseIndex.A;
        ct.Details.Add(new() { Burden = 0, Primary = 100, Secondary = 2.5, Ohms = 0.1 });
        ct.Details.Add(new() { Burden = 0.5, Primary = 100, Secondary = 2.49, Ohms = 0.6 });
        ct.Build();
        var pt = record.AddPtRatioTest(2);
        pt.Phase = ObveDex.Model.PhaseIndex.B;
        pt.Details.Add(new() { Burden = 0, Primary = 480, Secondary = 120 });
        pt.Build();
        record.AddCtBurdenMeasure(3).Build();
        record.AddPtBurdenMeasure(4).Build();
        db.MasterTestRecords.Add(record);
        db.SaveChanges();
        return record;
    }

    // Sites are created, edited, copied, hidden and merged from the site manager.
    [AvaloniaFact]
    public async Task Sites_CreateEditCopyHideMerge()
    {
        var main = StartProgram("sites.db");
        main.GotoDataEditor();
        var dbm = Assert.IsType<DbManagementViewModel>(main.Focus);
        Show(dbm);
        await Run(dbm.ManageSitesCommand);
        var sites = Assert.IsType<SiteManager>(dbm.Focus);
        Show(sites);

        sites.CreateItemCommand.Execute(null);
        var editor = Assert.IsType<SiteEditor>(sites.Focus);
        Show(editor);
        editor.Name = "North Yard";
        editor.Customer = "Ann";
        editor.Meters.IsEnabled = true;
        editor.Meters.SerialNumber = "M-1";
        editor.Ct1.IsEnabled = true;
        editor.Pt1.IsEnabled = true;
        await Confirm(main, editor);
        Assert.True(WaitFor(() => sites.Focus is null && sites.Items.Any(x => x.SiteId == "North Yard")));
        var site = sites.Items.Single(x => x.SiteId == "North Yard");
        Assert.Equal(("North Yard", "Ann", "M-1"), (site.SiteId, site.Customer, site.MeterSerial));

        sites.EditItemCommand.Execute(new ArrayList { site });
        editor = Assert.IsType<SiteEditor>(sites.Focus);
        Assert.Equal("North Yard", editor.Name);
        editor.Customer = "Bob";
        await Confirm(main, editor);
        Assert.True(WaitFor(() => sites.Items.Single(x => x.SiteId == "North Yard").Customer == "Bob"));

        sites.CloneItemCommand.Execute(new ArrayList { sites.Items.Single(x => x.SiteId == "North Yard") });
        editor = Assert.IsType<SiteEditor>(sites.Focus);
        editor.Name = "North Yard 2";
        await Confirm(main, editor);
        Assert.True(WaitFor(() => sites.Items.Any(x => x.SiteId == "North Yard 2")));
        Assert.Equal("Bob", sites.Items.Single(x => x.SiteId == "North Yard 2").Customer);

        var copy = sites.Items.Single(x => x.SiteId == "North Yard 2");
        Assert.True(sites.HideItemsCommand.CanExecute(new ArrayList { copy }));
        sites.HideItemsCommand.Execute(new ArrayList { copy });
        Assert.True(WaitFor(() => sites.Items.All(x => x.SiteId != "North Yard 2")));
        sites.ShowHidden = true;
        sites.Filters.ShowHidden = true;
        sites.RefreshItemList();
        Assert.Contains(sites.Items, x => x.SiteId == "North Yard 2" && !x.IsEnabled);

        // Merge: the site made first is kept, under the name given in the input dialog, with the
        // other site's test records.
        var db = ResourceLocator.StaticResolve<TordeniaDbContext>();
        SiteVisit(db, "West A");
        SiteVisit(db, "West B");
        sites.RefreshItemList();
        var merge = Run(sites.MergeSiteCommand, new ArrayList(sites.Items.Where(x => x.SiteId.StartsWith("West")).ToList()));
        // The merge's progress shows over the input dialog until it is asked for (a loaded machine takes longer).
        Assert.True(Tests.Field.FieldEnv.WaitFor(() => main.DialogViewModel is Zaldefen.Products.Tordenia.PmRemote.ViewModels.Misc.ReqInputDialogViewModel, 20), $"{main.DialogViewModel}");
        var input = (Zaldefen.Products.Tordenia.PmRemote.ViewModels.Misc.ReqInputDialogViewModel)main.DialogViewModel;
        Assert.Equal("West A", input.Input);
        input.Input = "West";
        input.SumbitCommand.Execute(null);
        Assert.True(WaitFor(() => merge.IsCompleted));
        await merge;
        var kept = db.Sites.Include(x => x.MasterTestRecords).Where(x => x.Name.StartsWith("West")).ToList();
        Assert.Equal("West", Assert.Single(kept).Name);
        Assert.Equal(2, kept[0].MasterTestRecords.Count());
    }

    // A site that took in two others passes their merge history on to the site it is merged into,
    // with a row of its own; the delete of a merged site that the database keeps fails to its caller.
    [AvaloniaFact]
    public void SiteMerge_PassesHistoryOn_AndFailsWhenASiteStays()
    {
        StartProgram("merge.db");
        var db = ResourceLocator.StaticResolve<TordeniaDbContext>();
        var sites = new[] { "Kept", "Taker", "First", "Second", "Stays" }.Select(x => SiteVisit(db, x).Site).ToList();
        var merger = new SiteMergeService();
        merger.MergeSites(sites.GetRange(1, 3), "", db);
        merger.MergeSites(sites.GetRange(0, 2), "", db);
        Assert.All(db.SiteMergeHistory.ToList(), x => Assert.Equal(sites[0].Id, x.MergedID));
        Assert.Equal(sites.GetRange(1, 3).Select(x => x.Id).Order(), db.SiteMergeHistory.AsEnumerable().Select(x => x.RemovedID).Order());

        db.Database.ExecuteSqlRaw("CREATE TRIGGER KeepSites BEFORE DELETE ON Sites BEGIN SELECT RAISE(ABORT, 'kept'); END");
        Assert.Throws<DbUpdateException>(() => merger.DeleteSite(sites[4], db));
    }

    // The export screen lists the records; every built-in exporter writes its file (or folder)
    // from the checked records; the CT list goes to its own exporter.
    [AvaloniaFact]
    public async Task Export_EachExporterWritesItsFile()
    {
        var main = StartProgram("export.db");
        var db = ResourceLocator.StaticResolve<TordeniaDbContext>();
        var east = SiteVisit(db, "East").SiteVersion;
        (east.CurrentTransformers.Phase1.Serial, east.CurrentTransformers.Phase2.Serial) = ("CT-A", "CT-B");
        (east.PotentialTransformers.Phase1.Serial, east.PotentialTransformers.Phase2.Serial) = ("PT-A", "PT-B");
        db.SaveChanges();
        // A line-to-line phantom point of 30 minutes at 1000 W (the customer load ran 5 minutes).
        var ll = ((OpenMasterTestRecord)db.MasterTestRecords.Single()).AddPhantomLoad();
        ll.Created = DateTimeOffset.UtcNow.AddMinutes(1);   // the newest group is exported
        ll.Tests.Add(new() { TestIndex = 1, Label = "LL", Duration = TimeSpan.FromMinutes(30), Watts = { Phase1 = 1000 } });
        ll.Build();
        db.SaveChanges();
        main.ExportTestDataCommand.Execute(null);
        var export = Assert.IsType<TestDataExportViewModel>(main.Focus);
        Show(export);
        Assert.Single(export.MasterTestRecords);
        Assert.Single(export.CtTestExporters);

        var dir = Directory.CreateDirectory(TempFile("out"));
        var written = new List<string>();
        // The XML record export runs its T-SQL against the SQL Server of 010's settings; it has no SQLite path.
        foreach (var exporter in export.Exporters.Where(x => x is not Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export.Json.MasterTestRecordExportService))
        {
            var name = exporter.GetType().Name;
            var file = await exporter.ExportTestDataAsync(export.MasterTestRecords.SelectedItems,
                (type, _) => Task.FromResult(new FileInfo(Path.Combine(dir.FullName, name + "." + type.Item2))),
                () => Task.FromResult(dir.CreateSubdirectory(name)));
            Assert.NotNull(file);
            Assert.True(file.Exists || File.Exists(file.FullName), name);
            written.Add(name);
        }
        Assert.Equal(5, written.Count);

        var single = File.ReadAllText(Path.Combine(dir.FullName, "SingleFileCsvExportService.csv"));
        Assert.Contains("Customer East", single);
        Assert.Contains("MeterManufacturer", single);
        Assert.Equal(8, Directory.GetFiles(Path.Combine(dir.FullName, "DirectoryCsvExportService")).Length);
        var ctRatio = File.ReadAllLines(Directory.GetFiles(Path.Combine(dir.FullName, "DirectoryCsvExportService"), "CtRatio*").Single());
        Assert.Equal(3, ctRatio.Length); // header and one row per burden point
        using (var zip = System.IO.Compression.ZipFile.OpenRead(Path.Combine(dir.FullName, "ArchiveCsvExportService.zip")))
            Assert.Equal(2, new StreamReader(zip.GetEntry("CtBurden.csv")!.Open()).ReadToEnd().Trim().Split('\n').Length);
        var visit = File.ReadAllLines(Path.Combine(dir.FullName, "SiteVisitTestDataExportService.csv"));
        Assert.Equal(2, visit.Length);
        Assert.Contains("East", visit[1]);
        // The site visit's PT ratio columns name the site's potential transformers; a phase
        // without a ratio test (PT on A, CT on B) is left empty, not filled from another phase.
        var cells = visit[0].Split(',').Zip(visit[1].Split(',')).ToDictionary(x => x.First, x => x.Second);
        Assert.Equal(("", "PT-B"), (cells["PhaseA_Serial_PT"], cells["PhaseB_Serial_PT"]));
        Assert.Equal(("A", ""), (cells["PhaseA_CT"], cells["PhaseB_CT"]));
        Assert.Equal("500", cells["Wha_Phantom_LL"]);   // over the point's own 30 minutes
    }

    // A meter (with a new manufacturer), a CT and a PT are made in the catalogue; a phantom
    // load setup with two points and an integrated site test setup that uses it are made.
    [AvaloniaFact]
    public async Task Components_AndSetups_AreCreated()
    {
        var main = StartProgram("components.db");
        main.GotoDataEditor();
        var dbm = (DbManagementViewModel)main.Focus;

        await Run(dbm.ManageMetersCommand);
        var meters = Assert.IsType<MeterManager>(dbm.Focus);
        Show(meters);
        meters.CreateItemCommand.Execute(null);
        var meter = Assert.IsType<MeterEditor>(meters.Focus);
        Show(meter);
        meter.CreateManufacturerCommand.Execute(null);
        Assert.True(WaitFor(() => main.DialogViewModel is ManufacturerCreateViewModel));
        var maker = (ManufacturerCreateViewModel)main.DialogViewModel;
        maker.Name = "Acme Meters";
        maker.SelectCommand.Execute(true);
        Assert.True(WaitFor(() => meter.Manufacturers.Selection?.Name == "Acme Meters"));
        (meter.Model, meter.Kt, meter.IsTransformerRated, meter.Voltage, meter.Class, meter.DemandPeriod) = ("A3", 1.8, false, 240, 200, 15);
        await Confirm(main, meter);
        Assert.True(WaitFor(() => meters.Items.Any(x => x.LatestVersion.Model == "A3" && x.Manufacturer.Name == "Acme Meters")));
        meters.NavigateBackCommand.Execute(null);

        await Run(dbm.ManageCurrentTransformersCommand);
        var cts = Assert.IsType<CurrentTransformerManager>(dbm.Focus);
        cts.CreateItemCommand.Execute(null);
        var ct = Assert.IsType<CurrentTransformerEditor>(cts.Focus);
        Show(ct);
        (ct.Model, ct.NameplateRatio) = ("CT-400", 80);
        (ct.Standard.Selection, ct.Frequency.Selection) = (ObveDex.Model.StandardsBody.IEC, 50.0);
        await Confirm(main, ct);
        Assert.True(WaitFor(() => cts.Items.Any(x => x.LatestVersion.Model == "CT-400")));
        // An edit keeps the stored standard and frequency.
        cts.EditItemCommand.Execute(new ArrayList { cts.Items.Single(x => x.LatestVersion.Model == "CT-400") });
        ct = Assert.IsType<CurrentTransformerEditor>(cts.Focus);
        ct.Model = "CT-401";
        await Confirm(main, ct);
        Assert.True(WaitFor(() => cts.Items.Any(x => x.LatestVersion.Model == "CT-401")));
        var edited = cts.Items.Single(x => x.LatestVersion.Model == "CT-401").LatestVersion;
        Assert.Equal((ObveDex.Model.StandardsBody.IEC, 50.0), (edited.Standard, edited.Frequency));
        cts.NavigateBackCommand.Execute(null);

        await Run(dbm.ManagePotentialTransformersCommand);
        var pts = Assert.IsType<PotentialTransformerManager>(dbm.Focus);
        pts.CreateItemCommand.Execute(null);
        var pt = Assert.IsType<PotentialTransformerEditor>(pts.Focus);
        Show(pt);
        (pt.Model, pt.NameplateRatio) = ("PT-4", 4);
        await Confirm(main, pt);
        Assert.True(WaitFor(() => pts.Items.Any(x => x.LatestVersion.Model == "PT-4")));
        pts.NavigateBackCommand.Execute(null);

        await Run(dbm.ManagePhantomLoadSetupsCommand);
        var pls = Assert.IsType<PhantomLoadSetupManager>(dbm.Focus);
        Show(pls);
        pls.CreateItemCommand.Execute(null);
        var pl = Assert.IsType<PhantomLoadSetupEditor>(pls.Focus);
        Show(pl);
        pl.Name = "Two points";
        (pl.SubTests[0].Label, pl.SubTests[0].Current) = ("Full", 2.5);
        pl.SubTests[0].ErrorLimits = 0.5;
        pl.AddSubtestCommand.Execute(null);
        Assert.Equal(2.5, pl.SubTests[1].Current);
        Assert.Equal(0.5, pl.SubTests[1].ErrorLimits); // the added point keeps the error limits
        pl.SubTests[1].Label = "Light";
        await Confirm(main, pl);
        Assert.True(WaitFor(() => pls.Items.Any(x => x.Name == "Two points")));
        Assert.Equal(new[] { 1, 2 }, pls.Items.Single(x => x.Name == "Two points").Tests.Select(x => x.TestIndex).OrderBy(x => x));
        pls.NavigateBackCommand.Execute(null);

        await Run(dbm.ManageTestSetupsCommand);
        var ists = Assert.IsType<IntegratedSiteTestManager>(dbm.Focus);
        Show(ists);
        ists.CreateItemCommand.Execute(null);
        var ist = Assert.IsType<IntegratedSiteTestEditor>(ists.Focus);
        Show(ist);
        ist.Name = "Full visit";
        ist.DoPhantomLoadTest = true;
        ist.PhantomLoadSetup.Selection = ist.PhantomLoadSetup.Single(x => x.Name == "Two points");
        await Confirm(main, ist);
        Assert.True(WaitFor(() => ists.Items.Any(x => x.Name == "Full visit" && x.PhantomLoadSetup.Name == "Two points")));
    }

    // Copy of a selected phantom load setup opens its editor, whose grid shows
    // the setup's points in their cells.
    [AvaloniaFact]
    public async Task PhantomLoadEditor_OpensOnACopiedSetup()
    {
        var main = StartProgram("pl-copy.db");
        main.GotoDataEditor();
        var dbm = (DbManagementViewModel)main.Focus;
        await Run(dbm.ManagePhantomLoadSetupsCommand);
        var pls = (PhantomLoadSetupManager)dbm.Focus;
        var window = Open(pls);
        var setup = pls.Items.First(x => x.Tests.Any());
        window.GetVisualDescendants().OfType<DataGrid>().Single().SelectedItem = setup;
        var copy = window.GetVisualDescendants().OfType<Button>().Single(b => b.Command == pls.CloneItemCommand);
        copy.Command!.Execute(copy.CommandParameter);
        var label = setup.Tests.OrderBy(x => x.TestIndex).First().Label;
        Assert.True(WaitFor(() => window.GetVisualDescendants().OfType<TextBox>().Any(t => t.DataContext is SubTestParameters && t.Text == label)));
        window.Close();
    }

    // The New manufacturer dialog's OK button adds the manufacturer typed in it.
    [AvaloniaFact]
    public async Task ManufacturerDialog_OkAddsTheManufacturer()
    {
        var main = StartProgram("maker.db");
        main.GotoDataEditor();
        var dbm = (DbManagementViewModel)main.Focus;
        await Run(dbm.ManageMetersCommand);
        var meters = (MeterManager)dbm.Focus;
        meters.CreateItemCommand.Execute(null);
        var meter = (MeterEditor)meters.Focus;
        meter.CreateManufacturerCommand.Execute(null);
        Assert.True(WaitFor(() => main.DialogViewModel is ManufacturerCreateViewModel));
        var maker = (ManufacturerCreateViewModel)main.DialogViewModel;
        var window = Open(maker);
        window.GetVisualDescendants().OfType<TextBox>().Single(t => t.Text == maker.Name).Text = "Dialog Meters";
        var ok = window.GetVisualDescendants().OfType<Button>().Single(b => b.Command == maker.SelectCommand && b.CommandParameter is true);
        ok.Command!.Execute(ok.CommandParameter);
        Assert.True(WaitFor(() => meter.Manufacturers.Selection?.Name == "Dialog Meters"));
        window.Close();
        Assert.Contains(ResourceLocator.StaticResolve<TordeniaDbContext>().ComponentManufacturers, x => x.Name == "Dialog Meters");
    }

    // Meters → New, every field of the editor filled in on the screen: Save is
    // enabled, and pressing it stores the meter.
    [AvaloniaFact]
    public async Task MeterEditor_FilledIn_SavesTheNewMeter()
    {
        var main = StartProgram("meter-save.db");
        main.GotoDataEditor();
        var dbm = (DbManagementViewModel)main.Focus;
        await Run(dbm.ManageMetersCommand);
        var meters = (MeterManager)dbm.Focus;
        var window = Open(meters);
        Click(window, window.GetVisualDescendants().OfType<Button>().Single(b => b.Command == meters.CreateItemCommand));
        var meter = Assert.IsType<MeterEditor>(meters.Focus);
        Assert.True(WaitFor(() => window.GetVisualDescendants().OfType<NumericUpDown>().Any(x => x.DataContext == meter)));
        var fields = window.GetVisualDescendants().OfType<Control>().Where(x => x.DataContext == meter).ToList();
        fields.OfType<TextBox>().First(x => x.Parent is Grid).Text = "B7";
        foreach (var box in fields.OfType<ComboBox>())
            box.SelectedIndex = 0;
        fields.OfType<CheckBox>().Single(x => x.IsChecked is null).IsChecked = false;
        foreach (var (field, value) in fields.OfType<NumericUpDown>().Zip(new decimal[] { 1.8m, 240, 200, 15 }))
            field.Value = value;
        WaitFor(() => true);
        var save = window.GetVisualDescendants().OfType<Button>().Single(b => b.Command == meter.ConfirmCommand);
        Assert.True(save.IsEffectivelyEnabled);
        Click(window, save);
        Assert.True(WaitFor(() => meters.Items.Any(x => x.LatestVersion.Model == "B7")));
        var stored = meters.Items.Single(x => x.LatestVersion.Model == "B7").LatestVersion;
        Assert.Equal((1.8, false, 240.0, 200, TimeSpan.FromMinutes(15)), (stored.Kt, stored.IsTransformerRated, stored.Voltage, stored.Class, stored.DemandPeriod));
        window.Close();
    }

    // The record browser lists the site visit; opening it shows one report per test, the
    // comment is saved; the reports are saved as PDF (the shown page through the report window,
    // the record's tests through FastReport), and the record is hidden.
    [AvaloniaFact]
    public async Task Records_BrowseReportCommentPdfAndHide()
    {
        var main = StartProgram("records.db");
        var db = ResourceLocator.StaticResolve<TordeniaDbContext>();
        var record = SiteVisit(db, "South");
        await Run(main.ViewTestDataCommand);
        var browser = Assert.IsType<MasterTestRecordSelectionViewModel>(main.Focus);
        Show(browser);
        Assert.True(WaitFor(() => browser.Tests.Count == 1));
        Assert.Equal("South", Assert.Single(browser.Tests).SiteId);

        browser.GoToCommand.Execute(null);
        var visit = Assert.IsType<TestRecordSelectionViewModel>(browser.Focus);
        Show(visit);
        Assert.Equal(6, visit.Reports.Count); // the summary, customer load, phantom load, demand, CT and PT ratio
        visit.Comment = "Seal replaced";
        visit.SaveCommentCommand.Execute(null);
        Assert.Equal("Seal replaced", db.MasterTestRecords.AsNoTracking().Single().Comment);

        // The page the old-style report browser shows (Admin_Use_Old_Reports) for the customer
        // load test, printed through the report window.
        var dir = Directory.CreateDirectory(TempFile("pdf")).FullName;
        var page = new CustomerLoadMeterTestViewModel();
        page.LoadTestData(record.CustomerLoadTests.Single());
        Show(page);
        EntityPDFPrinterService.PrintTestReportVM(page, Path.Combine(dir, "page.pdf"));
        Assert.True(WaitFor(() => File.Exists(Path.Combine(dir, "page.pdf")) && new FileInfo(Path.Combine(dir, "page.pdf")).Length > 0));
        FastReportService.ExportMTR(dir, record);
        Assert.Single(Directory.GetFiles(dir, "South_CustomerLoadTest_*.pdf"));
        Assert.All(Directory.GetFiles(dir, "*.pdf"), f => Assert.StartsWith("%PDF", File.ReadAllText(f)[..4]));

        visit.ReleaseFocusCommand.Execute(null);
        var hide = Run(browser.HideSummaryCommand, new ArrayList(browser.Tests.ToList()));
        Assert.True(WaitFor(() => main.DialogViewModel is Zaldefen.Mvvm.Services.Dialog.DefaultDialogViewModel));
        ((Zaldefen.Mvvm.Services.Dialog.DefaultDialogViewModel)main.DialogViewModel).SelectCommand.Execute(true);
        Assert.True(WaitFor(() => hide.IsCompleted));
        await hide;
        Assert.True(WaitFor(() => browser.Tests.Count == 0));

        // The site analysis dashboard opens with its notification rules over the sites.
        main.GoDashboardCommand.Execute(null);
        var dashboard = Assert.IsType<Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Analysis.SiteAnalysisViewModel>(main.Focus);
        Assert.Equal(2, dashboard.SiteNotifications.Count);
        dashboard.SelectedNotification = dashboard.SiteNotifications[1];
        Assert.NotNull(dashboard.Summaries);
        Show(dashboard);
    }

    // Restore on the meter component tab runs over the meter rows selected there.
    [AvaloniaFact]
    public async Task Records_RestoreOnTheMeterTab()
    {
        var main = StartProgram("restore.db");
        var db = ResourceLocator.StaticResolve<TordeniaDbContext>();
        db.ComponentMasterTestRecords.Add(new ObveDex.Data.Entities.Componants.PrmComponentMasterTestRecord.Builder
            { ComponentSN = "M-1", ComponentType = ObveDex.Data.Entities.Componants.ComponentTypes.Meter, TestDate = DateTime.Today }.Build());
        // The CT list loads last, so its row marks the end of the first load.
        db.ComponentMasterTestRecords.Add(CtRecord("C-1"));
        db.SaveChanges();
        await Run(main.ViewTestDataCommand);
        var browser = Assert.IsType<MasterTestRecordSelectionViewModel>(main.Focus);
        Assert.True(WaitFor(() => browser.MeterComponenetTests.Count == 1 && browser.CtComponenetTests.Count == 1));
        browser.TabControlIndex = 1;
        await Run(browser.UnHideSummaryCommand, new ArrayList(browser.MeterComponenetTests.ToList()));
        Assert.Equal("M-1", Assert.Single(browser.MeterComponenetTests).SN);
    }

    // A CT component record with one test, as the CT tab lists only records that have tests.
    static ObveDex.Data.Entities.Componants.PrmComponentMasterTestRecord CtRecord(string sn) => new ObveDex.Data.Entities.Componants.PrmComponentMasterTestRecord.Builder
        { ComponentSN = sn, ComponentType = ObveDex.Data.Entities.Componants.ComponentTypes.CT, TestDate = DateTime.Today,
          ComponentTests = [new ObveDex.Data.Entities.Componants.PrmCTComponetTest.Builder().Build()] }.Build();

    // Restore on the CT tab runs over the CT rows selected there and reloads the lists.
    [AvaloniaFact]
    public async Task Records_RestoreOnTheCtTab()
    {
        var main = StartProgram("restore-ct.db");
        var db = ResourceLocator.StaticResolve<TordeniaDbContext>();
        db.ComponentMasterTestRecords.Add(CtRecord("C-1"));
        db.SaveChanges();
        await Run(main.ViewTestDataCommand);
        var browser = Assert.IsType<MasterTestRecordSelectionViewModel>(main.Focus);
        Assert.True(WaitFor(() => browser.CtComponenetTests.Count == 1));
        db.ComponentMasterTestRecords.Add(CtRecord("C-2"));
        db.SaveChanges();
        browser.TabControlIndex = 2;
        await Run(browser.UnHideSummaryCommand, new ArrayList(browser.CtComponenetTests.ToList()));
        Assert.True(WaitFor(() => browser.CtComponenetTests.Count == 2));
    }

    // The database connection screen switches to another SQLite file: the file is tested,
    // the choice is saved, and the program started again opens that file.
    [AvaloniaFact]
    public async Task DbConnection_SwitchesToAnotherSqliteFile()
    {
        var main = StartProgram("first.db");
        var other = TempFile("second.db");
        File.Copy(NewDatabase.Value, other);
        using (var ctx = new Tordenia.Data.Sqlite.SqliteDbContext($"Data Source={other};Pooling=False"))
        {
            ctx.Sites.Add(new Site.Builder { Name = "Only in second" }.Build());
            ctx.SaveChanges();
        }

        main.ShowDbOptionsCommand.Execute(null);
        var shown = Assert.IsType<DbConnectionSelectorViewModel>(main.Focus);
        Show(shown);
        shown.CancelCommand.Execute(null);
        Assert.IsNotType<DbConnectionSelectorViewModel>(main.Focus);

        // Confirmed from the main window, the screen asks to restart (both answers end the
        // process); App opens the same screen on its own when the database can't be reached.
        var selector = ResourceLocator.StaticResolve<ResourceLocator>().ResolveViewModel<DbConnectionSelectorViewModel>();
        var sqlite = Assert.Single(selector.Options.OfType<SqliteDbConnectorSettingsViewModel>());
        selector.Options.Selection = sqlite;
        sqlite.FileLocation = other;
        Assert.False(selector.ConfirmCommand.CanExecute(null));
        selector.TestConnectionCommand.Execute(null);
        Assert.Equal(ObveDex.Data.Services.IDbProivderFactory.DbConnectionStatus.Success, sqlite.ConnectionStatus);
        await Run(selector.ConfirmCommand);
        Assert.Equal((other, typeof(Tordenia.Data.Sqlite.SqliteDbProviderFactory).FullName), (DbSettings.Default.SqliteDataseLocation, DbSettings.Default.DbProvider));

        var restarted = new ResourceLocator();
        Assert.Contains(restarted.Resolve<TordeniaDbContext>().Sites, x => x.Name == "Only in second");
        DbSettings.Default.Reset();
    }

    // Testing the default connection with another database and server, then cancelling, leaves
    // the connection settings as they were.
    [AvaloniaFact]
    public void DbConnection_TestedThenCancelled_KeepsTheDefaultDatabase()
    {
        StartProgram("keep.db");
        var selector = ResourceLocator.StaticResolve<ResourceLocator>().ResolveViewModel<DbConnectionSelectorViewModel>();
        var option = Assert.Single(selector.Options.OfType<DefaultDbConnectorSettingsViewModel>());
        selector.Options.Selection = option;
        var before = (ObveDex.Data.MsSql.Services.DbConnStringService.DatabaseName, ObveDex.Data.MsSql.Services.DbConnStringService.DataSource);
        (option.DatabaseName, option.ServerName) = ("Unconfirmed", "unconfirmed-host");
        try
        {
            selector.TestConnectionCommand.Execute(null);
            selector.CancelCommand.Execute(null);
            Assert.Equal(before, (ObveDex.Data.MsSql.Services.DbConnStringService.DatabaseName, ObveDex.Data.MsSql.Services.DbConnStringService.DataSource));
        }
        finally { ObveDex.Data.MsSql.Properties.MsSqlConnectionSettings.Default.Reset(); }
    }

    // The analyzer's database (.sdf, through the SQL CE stand-in) is written from this
    // database (push, ADMIN export) and read into another (pull).
    [AvaloniaFact]
    public void Sdf_WrittenFromOneDatabase_IsReadIntoAnother()
    {
        StartProgram("sdf-source.db");
        var site = SiteVisit(ResourceLocator.StaticResolve<TordeniaDbContext>(), "Analyzer Site").Site;
        site.Address.Copy(new Zaldefen.Mvvm.Model.ObservableAddress { Line1 = "1 Main St", Line2 = "", City = "Town", State = "ST", Zip = "12345", Country = "US" });
        ResourceLocator.StaticResolve<TordeniaDbContext>().SaveChanges();
        // Only the key sites go to the analyzer.
        Settings.Default.KeySites = new System.Collections.Specialized.StringCollection { site.Id.ToString() };
        FileInfo sdf;
        try { sdf = SdfManagementService.CreatePopulatedSDF(TempFile("analyzer.sdf")); }
        finally { Settings.Default.KeySites = null; }

        StartProgram("sdf-target.db");
        Assert.True(SdfManagementService.ImportSDFFile(sdf));
        var db = ResourceLocator.StaticResolve<TordeniaDbContext>();
        Assert.Contains(db.Sites, x => x.Name == "Analyzer Site");
    }

    // Entry screens: the data section's tiles, the CSV import, analyzer transfer, database
    // merge and SDF check screens open from the main window with their views.
    [AvaloniaFact]
    public void DataSection_ScreensOpenWithTheirViews()
    {
        var main = StartProgram("screens.db");
        main.ShowDatabaseSection();
        var section = Assert.IsType<DataManagementSectionViewModel>(main.Focus);
        Show(section);
        section.ShowExportCommand.Execute(null);
        Assert.IsType<TestDataExportViewModel>(main.Focus);
        foreach (var open in new Action[] { main.ShowDbImportFromFile, main.ShowAnalyzerTransfer, main.ShowDbMerge, main.ShowDatabaseVerification })
        {
            open();
            Show(main.Focus);
        }
        Assert.IsType<Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Integrity.SqlCompactEditionDataIntegrityViewModel>(main.Focus);
    }

    // A connection added on the merge screen keeps its SQL password for the next start, which
    // fills it in when the row is picked, in a history file that only the user may read.
    [AvaloniaFact]
    public void DbMerge_SavedConnection_KeepsItsPasswordForTheUserOnly()
    {
        Tests.Devices.VswTests.TempAppData();
        new DbMergeViewModel().AddHistoryRecord(new() { ServerName = "Plant " + Guid.NewGuid(), WindowsAuth = false, ServerUsername = "pm", ServerPassword = "secret" });
        var file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PRM", "History.json");
        Assert.Equal(UnixFileMode.UserRead | UnixFileMode.UserWrite, File.GetUnixFileMode(file));
        var merge = new DbMergeViewModel();
        merge.SelectedItem = merge.Items.Last();
        merge.ItemSelected();
        Assert.Equal(("pm", "secret"), (merge.ServerUsername, merge.ServerPassword));
    }

    // The CSV import screen reads a file of sites picked in the OS dialog, previews its rows
    // and, on Confirm, adds the sites; each step ends in a popup message over the main window.
    [AvaloniaFact]
    public void CsvImportScreen_PreviewsAndAddsTheSites()
    {
        var main = StartProgram("csv-import.db");
        var csv = TempFile("sites.csv");
        File.WriteAllLines(csv, ["Site_Name,RouteID,Address_Line1,Address_Line2,Address_City,Address_State,Address_Zip,Address_Country,NextTestDate,Created,Customer,Telephone,AccountNumber,BillingMultiplier,MeterForm,ServiceType,Meter_Serial,ManualKt,ManualOverallKt",
            "Imported Plant,R1,1 Main St,,Town,ST,12345,US,,,ACME,555,AC-1,,9,4W-WYE,MS-9,1.8,"]);
        OsDialogs.Answer(null, csv);
        var lifetime = (Avalonia.Controls.ApplicationLifetimes.IClassicDesktopStyleApplicationLifetime)Avalonia.Application.Current!.ApplicationLifetime!;
        var previous = lifetime.MainWindow;
        var owner = lifetime.MainWindow = new Window();
        owner.Show();
        try
        {
            main.ShowDbImportFromFile();
            var import = Assert.IsType<Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Import.DataImporterViewModel>(main.Focus);
            import.ImportCommand.Execute(null);
            Assert.Equal("Import was successful!", Acknowledge(owner));
            Assert.Equal("Imported Plant", Assert.Single(import.Items).Site_Name);
            import.ConfirmImportCommand.Execute(null);
            Assert.Equal("Import Confirm was successful!", Acknowledge(owner));
        }
        finally
        {
            owner.Close();
            lifetime.MainWindow = previous;
        }
        using var db = ResourceLocator.StaticResolve<TordeniaDbContext>();
        Assert.Equal("ACME", db.Sites.Single(x => x.Name == "Imported Plant").LatestVersion.Customer);
    }

    /// <summary>Waits for the popup message over the window, closes it as its OK button does and gives its text.</summary>
    private static string Acknowledge(Window owner)
    {
        Assert.True(WaitFor(() => owner.OwnedWindows.Any(w => w.IsVisible)));
        var popup = (Zaldefen.Mvvm.Services.Dialog.DialogViewModel)owner.OwnedWindows.First(w => w.IsVisible).DataContext!;
        popup.Close();
        WaitFor(() => !owner.OwnedWindows.Any(w => w.IsVisible));
        return string.Join(" ", popup.Lines);
    }
}
