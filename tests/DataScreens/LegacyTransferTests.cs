/*
 * PmRemote's legacy data screens as the program joins them: the data section's MSM2
 * import tile and the analyzer transfer screen, on a temp SQLite database and legacy .sdf files
 * made through the SQL CE stand-in. The analyzer is docked over ActiveSync: its file system is the
 * RAPI stand-in's folder (RAPI_DEVICE_ROOT).
 */
using System.Data;
using System.Reflection;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Headless.XUnit;
using Microsoft.EntityFrameworkCore;
using ObveDex.Data.EfCore;
using ObveDex.Data.Legacy;
using Tests.Legacy;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data.Import;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Transfer;
using static Tests.DataScreens.DataScreensTests;
using static Tests.PmRemote.PmRemoteTestEnv;

namespace Tests.DataScreens;

public class LegacyTransferTests
{
    /// <summary>Runs a command to its end, answering each message it shows with its first button; gives the messages.</summary>
    private static async Task<string> Answering(MainViewModel main, System.Windows.Input.ICommand command)
    {
        var work = Run(command);
        var shown = new List<string>();
        DefaultDialogViewModel? answered = null;
        while (WaitFor(() => work.IsCompleted || main.DialogViewModel is DefaultDialogViewModel d && d != answered) && !work.IsCompleted)
        {
            answered = (DefaultDialogViewModel)main.DialogViewModel;
            shown.Add(string.Join(" ", answered.Lines));
            answered.SelectCommand.Execute(true);
        }
        Assert.True(work.IsCompleted, string.Join(" | ", shown));
        await work;
        return string.Join(" | ", shown);
    }

    // The data section's MSM2 import tile reaches the importer (headless, the open-file dialog
    // gives no file and the import is cancelled). Below the dialog, the importer the program
    // resolves copies the chosen Meter Site Manager database into the database: an .sdf (OLE DB
    // path) and, as with --xml-msm-import, the same data as XML.
    [AvaloniaFact]
    public async Task MsmImport_FromSdfAndXml()
    {
        var sdf = LegacySdfTests.BlankSdf();
        var xml = TempFile("msm.xml");
        using (var manager = new PmLegacyDataSetManager(sdf))
        {
            var ds = LegacyImportTests.LegacySite();
            using (var msm = new MsmDataset()) { msm.Merge(ds); msm.WriteXml(xml); }
            foreach (DataTable table in ds.Tables)
                foreach (DataRow row in table.Rows)
                    row.SetAdded();
            manager.Update(ds);
        }
        var main = StartProgram("msm.db");
        main.ShowDatabaseSection();
        OsDialogs.Answer(null);
        Assert.Contains(Strings.Dlg_MsmImportCancel, await Answering(main, ((DataManagementSectionViewModel)main.Focus).ShowImportMSMCommand));

        Settings.Default.Do_Database_Validation_On_Import = false;
        try
        {
            foreach (var (file, asXml) in new[] { (sdf, false), (xml, true) })
            {
                StartProgram("msm.db");
                if (asXml) // what --xml-msm-import registers
                    Unity.UnityContainerExtensions.RegisterType(ResourceLocator.StaticResolve<Unity.IUnityContainer>(), typeof(LegacyDataImporterService),
                        typeof(MainViewModel).Assembly.GetType("Zaldefen.Products.Tordenia.PmRemote.Services.Data.Import.XmlFileImporter"));
                using var importer = ResourceLocator.StaticResolve<ResourceLocator>().ResolveViewModel<LegacyDataImporterService>();
                var ds = await (Task<PmLegacyDataSet>)importer.GetType().GetMethod("GetLegacyDataSetAsync", [typeof(string)])!.Invoke(importer, [file])!;
                Assert.True(await (Task<bool>)typeof(LegacyDataImporterService).GetMethod("ImportDataSetAsync", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(importer, [ds])!);
                var db = ResourceLocator.StaticResolve<TordeniaDbContext>();
                var site = db.Sites.Include(x => x.LatestVersion).Single(x => x.Name == "Legacy Site");
                Assert.Equal(("1 Main St", 900L), (site.Address.Line1, site.LatestVersion.Id));
                Assert.Equal("Ann", db.MasterTestRecords.Single(x => x.Id == 1000).Technician1);
            }
        }
        finally
        {
            Settings.Default.Do_Database_Validation_On_Import = true;
        }
    }

    // Over ActiveSync the transfer screen pulls the analyzer's sites into the database, pushes
    // the database's sites to the analyzer, and syncs (pull, then push). A pull updates the sites the
    // database already has (the seeded ZALDEFEN site at once, the others on the sync), also those the
    // analyzer holds without an address.
    [AvaloniaFact]
    public async Task Analyzer_PullPushAndSync_OverActiveSync()
    {
        var device = Directory.CreateDirectory(TempFile("device")).FullName;
        var analyzerDb = Path.Combine(device, "Flash", "PowerMaster", "PowerMasterDatabase.sdf");
        Directory.CreateDirectory(Path.GetDirectoryName(analyzerDb)!);
        StartProgram("analyzer.db");
        var source = ResourceLocator.StaticResolve<TordeniaDbContext>();
        SiteVisit(source, "Yard").Site.Address.Copy(new Zaldefen.Mvvm.Model.ObservableAddress { Line1 = "1 Main St", Line2 = "", City = "Town", State = "ST", Zip = "12345", Country = "US" });
        SiteVisit(source, "No Address");
        source.SaveChanges();
        SdfManagementService.CreatePopulatedSDF(analyzerDb);

        var main = StartProgram("transfer.db");
        Environment.SetEnvironmentVariable("RAPI_DEVICE_ROOT", device);
        try
        {
            main.ShowDatabaseSection();
            ((DataManagementSectionViewModel)main.Focus).ShowAnalyzerManagement.Execute(null);
            var transfer = Assert.IsType<DataTransferSelectionViewModel>(main.Focus);
            Show(transfer);
            Assert.Contains("pulled from the analyzer Successfully", await Answering(main, transfer.MainVM.SyncFromLegacyAnalyzerDbCommand));
            var db = ResourceLocator.StaticResolve<TordeniaDbContext>();
            Assert.Equal("Town", db.Sites.Single(x => x.Name == "Yard").Address.City);
            Assert.Equal("", db.Sites.Single(x => x.Name == "No Address").Address.City);

            SiteVisit(db, "Local");
            Assert.Contains("pushed to the analyzer Successfully", await Answering(main, transfer.MainVM.SyncToLegacyAnalyzerDbCommand));
            Assert.Contains("Synced with the analyzer Successfully", await Answering(main, transfer.MainVM.SyncLegacyAnalyzerDbCommand));
            using var manager = new PmLegacyDataSetManager(analyzerDb);
            var onAnalyzer = new PmLegacyDataSet();
            manager.Load(onAnalyzer);
            Assert.Equal(new[] { "Local", "No Address", "Yard", "ZALDEFEN" }, onAnalyzer.SiteDescription.Select(x => x.SiteID).Order());
            Assert.Equal(4, db.Sites.Count());
        }
        finally
        {
            Environment.SetEnvironmentVariable("RAPI_DEVICE_ROOT", null);
        }
    }

    // The ActiveSync export builds a database from the local one and puts that file on the
    // analyzer; a push the analyzer does not take is reported, there and on the transfer screen's push.
    [AvaloniaFact]
    public async Task ActiveSyncExport_PutsTheBuiltDatabaseOnTheAnalyzer()
    {
        var device = Directory.CreateDirectory(TempFile("export-device")).FullName;
        var analyzerDb = Path.Combine(device, "Flash", "PowerMaster", "PowerMasterDatabase.sdf");
        var main = StartProgram("export.db");
        SiteVisit(ResourceLocator.StaticResolve<TordeniaDbContext>(), "Exported");
        Environment.SetEnvironmentVariable("RAPI_DEVICE_ROOT", device);
        try
        {
            Assert.True(ActiveSyncPowermasterService.CanUse);
            using var svc = ResourceLocator.StaticResolve<ResourceLocator>().Resolve<Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export.LegacyPowermasterDatabaseSynchronizationService>();
            var export = svc.GetType().GetMethod("ExportNewDatabaseActiveSync", BindingFlags.NonPublic | BindingFlags.Instance)!;
            export.Invoke(svc, []);
            using (var manager = new PmLegacyDataSetManager(analyzerDb))
            {
                var onAnalyzer = new PmLegacyDataSet();
                manager.Load(onAnalyzer);
                Assert.Contains("Exported", onAnalyzer.SiteDescription.Select(x => x.SiteID));
            }

            File.Delete(analyzerDb);
            Directory.CreateDirectory(analyzerDb); // a folder where the database goes: the copy fails
            var failed = Assert.Throws<TargetInvocationException>(() => export.Invoke(svc, []));
            Assert.Equal(Strings.Db_Sync_Failed, failed.InnerException!.Message);
            Assert.EndsWith("Error: " + Strings.Db_Sync_Failed, await Answering(main, main.SyncToLegacyAnalyzerDbCommand));
        }
        finally
        {
            Environment.SetEnvironmentVariable("RAPI_DEVICE_ROOT", null);
        }
    }
}
