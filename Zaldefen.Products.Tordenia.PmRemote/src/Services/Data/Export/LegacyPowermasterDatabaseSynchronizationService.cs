/*
 * Moves data between the local Entity Framework store and the handheld analyzer's SQL Server
 * Compact database. The public async entry points run a pull, a push, or both in that order on a
 * thread-pool thread through DoProcess, which logs failures and wraps them again. A pull finds the
 * analyzer database through a locator and imports it, and a push builds a populated database and
 * sends it to the analyzer. The utility methods build a blank database from an embedded resource,
 * fill it from enabled local records, read database versions and copy databases to and from a
 * removable drive.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Zaldefen.Mvvm.Services.Dialog;
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Legacy;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data.Import.Locator;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster;
namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export
{
    public class LegacyPowermasterDatabaseSynchronizationService : IDisposable
    {
        /// <summary>
        /// These constants give the analyzer drive layout: PM_EXE sits at the drive root and PM_SDF
        /// sits under the PM_DIR folder.
        /// </summary>
        protected const string PM_DIR = "PowerMaster";
        protected const string PM_SDF = "PowerMasterDatabase.sdf";
        protected const string PM_EXE = "PowerMaster.exe";

        private readonly TordeniaDbContext dbCtx;
        private readonly IDialogService dialogService;
        /// <summary>
        /// Only Dispose(bool) sets this flag, and nothing is released when it does.
        /// </summary>
        private bool disposedValue;

        public LegacyPowermasterDatabaseSynchronizationService(TordeniaDbContext dbCtx, IDialogService dialogService)
        {
            this.dbCtx = dbCtx;
            this.dialogService = dialogService;
        }

        /// <summary>
        /// The pull runs before the push, so the analyzer's database is imported before a new
        /// database is sent back to it.
        /// </summary>
        protected void SyncPowermasterDatabase()
        {
            System.Diagnostics.Trace.WriteLine("Exporting Legacy Database to PowerMaster...");
            DoSync();
            System.Diagnostics.Trace.WriteLine("Finished exporting Legacy Database to PowerMaster...");
        }

        private void DoSync()
        {
            System.Diagnostics.Trace.WriteLine("Started synchronizing PowerMaster database...");
            DoPull();
            DoPush();
            System.Diagnostics.Trace.WriteLine("Finished synchronizing PowerMaster database...");
        }
        private void DoPull()
        {
            // The using declaration closes the progress dialog when the method returns or throws.
            using var progress = this.dialogService.ShowIndeterminateProgress(Strings.Dlg_PmDbPull);
            System.Diagnostics.Trace.WriteLine("Pulling PowerMaster database...");
            var locator = LegacyDatabaseLocatorFactory.GetLegacyDatabaseLocator();
            try {
                // Both the data directory and the database file must be found. If either is
                // missing, the pull fails with the same message.
                if (locator.LocateDatabaseDirectory(out var analyzerDataDirectory)) {
                    if (locator.LocateDatabase(out var database)) {
                        locator.Dispose();

                        SdfManagementService.ImportSDFFile(database);
                    }
                    else throw new Exception("Could not find database.");
                }
                else throw new Exception("Could not find database.");
            } catch (Exception e) when (!(e is FileNotFoundException)) {
                // The new exception keeps the original message and holds the original as its
                // InnerException. DoProcess wraps it once more.
                throw new Exception(e.Message, e);
            }
            finally {
                locator.Dispose();
            }
            System.Diagnostics.Trace.WriteLine("Finished pulling PowerMaster database...");

        }

        private void DoPush()
        {
            using var progres = this.dialogService.ShowIndeterminateProgress(Strings.Dlg_PmDbPush);
            var locator = LegacyDatabaseLocatorFactory.GetLegacyDatabaseLocator();
            // If the data directory is not found, the push ends without an exception or any data
            // being sent, unlike the pull, which throws.
            if (locator.LocateDatabaseDirectory(out var analyzerDataDirectory))
            {
                try {
                    var popSdf = SdfManagementService.CreatePopulatedSDF();
                    if (!locator.PushToAnalyzer(popSdf))
                        throw new Exception(Strings.Db_Sync_Failed);
                } catch (Exception e) {
                    throw new Exception(e.Message, e);
                }
                finally {
                    locator.Dispose();
                }

            }
            else
            {
                locator.Dispose();
            }
        }

        /// <summary>
        /// Runs the synchronous action on the thread pool so the caller can await it. A
        /// FileNotFoundException that reaches this method becomes an exception with the localized
        /// no-PowerMaster message. Any other exception is traced and wrapped with its own message.
        /// </summary>
        private async Task DoProcess(Action action)
        {
            try {
                await Task.Run(action);
            }
            catch (FileNotFoundException ex){
                System.Diagnostics.Trace.WriteLine("Unable to locate PowerMaster.");
                throw new Exception(Strings.DlgErr_NoPowermaster, ex);
            }
            catch (Exception ex) {
                System.Diagnostics.Trace.WriteLine(ex.Message);
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// None of the sync methods in this class call this check themselves, so callers check it
        /// before they sync.
        /// </summary>
        public bool CheckIfCanSync()
        {
            return TordeniaLicenseKeyService.VerifyLicense();
        }

        public Task SyncPowermasterDatabaseAsync()
        {
            return DoProcess(SyncPowermasterDatabase);
        }

        public Task PullDataFromAnalyzerAsync()
        {
            return DoProcess(DoPull);
        }

        public Task PushDataToAnalyzerAsync()
        {
            return DoProcess(DoPush);
        }

        #region Utility Methods

        /// <summary>
        /// Backs up the analyzer database through ActiveSyncPowermasterService and returns the
        /// folder that holds the backup, not the backup file itself.
        /// </summary>
        protected DirectoryInfo LocateActiveSyncDatabase()
        {
            DirectoryInfo tempdb=null;
            ActiveSyncPowermasterService.BackupAnalyzerDatabase(out tempdb);
            tempdb = Directory.GetParent(tempdb.FullName);
           
            return tempdb;
        }

        /// <summary>
        /// Checks only removable drives that are ready, and returns the first drive that has both
        /// files. For example, E:\ is returned when E:\PowerMaster.exe and
        /// E:\PowerMaster\PowerMasterDatabase.sdf both exist. throwOn404 decides whether a failed
        /// search throws a FileNotFoundException that names PM_SDF or returns null.
        /// </summary>
        protected DirectoryInfo LocatePowermaster(Boolean throwOn404)
        {
            foreach (var removableDrive in DriveInfo.GetDrives().Where(x => x.IsReady && x.DriveType == DriveType.Removable).Select(x => x.RootDirectory))
            {
                var pmExe = new FileInfo(Path.Combine(removableDrive.FullName, PM_EXE));
                var localSdf = GetPowermasterLocalSdf(removableDrive);
                if (pmExe.Exists && localSdf.Exists)
                {
                    return removableDrive;
                }
            }
            if (throwOn404)
            {
                throw new FileNotFoundException(Strings.DlgErr_NoPowermaster, PM_SDF);
            } else
            {
                return null;
            }
        }

        /// <summary>
        /// For a root of E:\, this gives E:\PowerMaster\PowerMasterDatabase.sdf. The file may not
        /// exist, so callers check Exists.
        /// </summary>
        protected FileInfo GetPowermasterLocalSdf(DirectoryInfo pmRoot) => new FileInfo(Path.Combine(pmRoot.FullName, PM_DIR, PM_SDF));


        public PmLegacyDataSet GetLagacyDataSet(string dbFilePath)
        {
            using var manager = new PmLegacyDataSetManager(dbFilePath);
            var dataSet = new PmLegacyDataSet();
            manager.Load(dataSet);
            return dataSet;
        }

        /// <summary>
        /// Reads the first row by column position and casts each value to int, so the columns must
        /// hold int values. An empty table throws. The file-path overload reads the last row
        /// instead, so with rows (3,1) and (3,2) this method returns 3.1 and that one returns 3.2.
        /// </summary>
        public Version GetDataBaseVersion(PmLegacyDataSet dbSet)
        {
            var major = (int)dbSet.DatabaseVersion.Rows[0][0];
            var minor = (int)dbSet.DatabaseVersion.Rows[0][1];
            return new Version(major, minor);
        }

        public Version GetDataBaseVersion(string dbFilePath)
        {
            using var connection = new SqlCeConnection($@"Data Source={dbFilePath}");
            OpenCEConnection(connection);
            using var versionAdapter = new SqlCeDataAdapter("SELECT * FROM DatabaseVersion", connection);
            using var items = new System.Data.DataTable();
            versionAdapter.Fill(items);
            // Takes the last row as the newest version, so an empty table gives index -1 and
            // throws. Parsing through ToString works whatever numeric type the Major and Minor
            // columns use.
            var newestVersion = items.Rows[items.Rows.Count - 1];
            int major = int.Parse(newestVersion["Major"].ToString());
            int minor = int.Parse(newestVersion["Minor"].ToString());
            return new Version(major, minor);
        }

        private void OpenCEConnection(SqlCeConnection toOpen)
        {
            toOpen.Open();
        }
        /// <summary>
        /// Requires an exact match with the newest version, so both an older and a newer database
        /// count as not current.
        /// </summary>
        public bool IsCurrentVersion(Version dataBaseVersion) => dataBaseVersion == AnalyzerInfoService.NewestDatabaseVersion;

        public bool IsCurrentVersion(PmLegacyDataSet dbSet) => IsCurrentVersion(GetDataBaseVersion(dbSet));

        public bool IsCurrentVersion(string dbFilePath) => IsCurrentVersion(GetDataBaseVersion(dbFilePath));


        /// <summary>
        /// ignoreVersion defaults to true, so the version check runs only when a caller passes
        /// false. Even then, only versions below the newest throw, and a newer database still
        /// imports.
        /// </summary>
        protected void ImportSdfContent(FileInfo dbFile, DirectoryInfo dataDir, bool ignoreVersion = true)
        {
            using (var manager = new PmLegacyDataSetManager(dbFile))
            using (var dataSet = new PmLegacyDataSet())
            {
                manager.Load(dataSet);
                var major = dataSet.DatabaseVersion.Rows[0][0];
                var minor = dataSet.DatabaseVersion.Rows[0][1];
                var version = new Version((int)major, (int)minor);

                if (!ignoreVersion && version < AnalyzerInfoService.NewestDatabaseVersion)
                {
                    throw new Exception($"Error: Your database is version: {version} it needs to be {AnalyzerInfoService.NewestDatabaseVersion}");
                }
                // Marks every loaded row as unchanged before its content is copied into the local
                // store.
                dataSet.AcceptChanges();
                dataSet.CopyTo(this.dbCtx, dataDir);
            }
        }

        /// <summary>
        /// The database is built in a temporary file and copied onto the drive. The finally block
        /// removes the temporary file whether the fill or the copy succeeded or failed.
        /// </summary>
        protected void ExportNewDatabase(DirectoryInfo pmRoot)
        {
            var sdfFile = CreateBlankSdf();
            try
            {
                LoadSdfFromLocalStore(sdfFile);
                PushSdfToDevice(pmRoot, sdfFile);
            }
            finally
            {
                // The .TMP check limits deletion to the temporary file made by CreateBlankSdf,
                // because Path.GetTempFileName names end in .tmp.
                if (sdfFile.Exists && string.Equals(sdfFile.Extension, ".TMP", StringComparison.InvariantCultureIgnoreCase))
                {
                    sdfFile.Delete();
                }
            }
        }

        /// <summary>
        /// Builds the database in a temporary file, pushes that file to the analyzer and then
        /// removes it. A failed build or push throws with the sync-failed message.
        /// </summary>
        protected void ExportNewDatabaseActiveSync()
        {
            var sdfFile = CreateDatabaseFromLocalDatabase() ?? throw new Exception(Strings.Db_Sync_Failed);
            try
            {
                if (!ActiveSyncPowermasterService.PushDatabaseToAnalyzer(sdfFile.FullName))
                    throw new Exception(Strings.Db_Sync_Failed);
            }
            finally
            {
                sdfFile.Delete();
            }
        }

        /// <summary>
        /// Any failure while filling the database returns null instead of throwing, so callers must
        /// check the result.
        /// </summary>
        public FileInfo CreateDatabaseFromLocalDatabase()
        {
            var sdfFile = CreateBlankSdf();
            try
            {
                LoadSdfFromLocalStore(sdfFile);
                return sdfFile;
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
                sdfFile.Delete();
                return null;
            }

        }
        protected FileInfo CreateBlankSdf()
        {
            // Path.GetTempFileName creates an empty file with a unique name. The file is deleted
            // and then recreated by OpenWrite, so the embedded blank database is its only content.
            var theSdfFile = new FileInfo(Path.GetTempFileName());
            var assembly = typeof(PmLegacyDataSet).Assembly;
            if (theSdfFile.Exists)
            {
                theSdfFile.Delete();
            }
            // The resource name is the Legacy assembly namespace plus the file name. If no
            // resource has that name, the stream is null and CopyTo throws.
            using (var resource = assembly.GetManifestResourceStream("ObveDex.Data.Legacy." + "BlankPowerMasterDatabase.sdf"))
            using (var output = theSdfFile.OpenWrite())
            {
                resource.CopyTo(output);
                return theSdfFile;
            }

        }

        /// <summary>
        /// A non-empty KeySites setting limits the sites to the listed ids. For example, "12" and
        /// "40" give the set {12, 40}, and an entry that is not a number throws FormatException.
        /// Components and setups are not filtered by site, only by IsEnabled.
        /// </summary>
        protected void LoadSdfFromLocalStore(FileInfo dbFile)
        {
            var sites = this.dbCtx.Sites.AsQueryable();
            if (Settings.Default.KeySites != null && Settings.Default.KeySites.Count > 0)
            {
                var siteIds = Settings.Default.KeySites.Cast<string>().Select(long.Parse).ToHashSet();
                sites = sites.Where(x => siteIds.Contains(x.Id));
            }
            using var manager = new PmLegacyDataSetManager(dbFile);
            using var dataSet = new PmLegacyDataSet();
            manager.Load(dataSet);
            // Accepting the loaded rows marks them unchanged, so only the rows that CopyFrom adds
            // or changes are left pending for Update.
            dataSet.AcceptChanges();
            try {
                dataSet.CopyFrom(sites);
                // Components
                dataSet.CopyFrom(this.dbCtx.Meters.Where(x => x.IsEnabled));
                dataSet.CopyFrom(this.dbCtx.CurrentTransformers.Where(x => x.IsEnabled));
                dataSet.CopyFrom(this.dbCtx.PotentialTransformers.Where(x => x.IsEnabled));

                dataSet.CopyFrom(this.dbCtx.TestSetups.Where(x => x.IsEnabled));
                dataSet.CopyFrom(this.dbCtx.PhantomLoadSetups.Where(x => x.IsEnabled));
            } catch {
                // Before the exception is rethrown, every row error in every table is traced so
                // the failing records can be found. The throw statement keeps the original stack
                // trace.
                foreach (var table in dataSet.Tables)
                {
                    foreach (var row in ((System.Data.DataTable)table).GetErrors())
                    {
                        System.Diagnostics.Trace.WriteLine($"{row.GetType()}:  {row.RowError}");
                    }
                }
                throw;
            }

            // This line is reached only when every CopyFrom call has succeeded, so a failed fill
            // never writes a partial database.
            manager.Update(dataSet);
        }

        protected void PushSdfToDevice(DirectoryInfo pmRoot, FileInfo dbFile)
        {
            FileInfo localSdf = this.GetPowermasterLocalSdf(pmRoot);
            // Passing true overwrites the database already on the drive.
            dbFile.CopyTo(localSdf.FullName, true);
        }

        #endregion

        #region IDisposable implementation

        /// <summary>
        /// The flag makes repeat calls do nothing. No managed or unmanaged resources are released
        /// here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }


        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
