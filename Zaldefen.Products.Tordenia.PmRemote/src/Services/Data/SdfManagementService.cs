/*
 * Builds legacy portable database files and reads them back into the application database. Export
 * copies a blank database embedded in the legacy data assembly to disk. It then loads that file
 * into a legacy dataset, copies the current sites into it (optionally only the key sites listed in
 * settings) and writes it back through the same manager. Import loads a file into a dataset, reads
 * its version row and copies everything into the resolved context together with the file's folder.
 * The overloads without a path work on a fresh temporary file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Zaldefen.Mvvm.Services.Dialog;
using ObveDex.Data.EfCore;
using ObveDex.Data.Legacy;
using ObveDex.Data.MsSql;
using ObveDex.Data.MsSql.Properties;
using ObveDex.Data.Services;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data
{
    public static class SdfManagementService
    {
        public static FileInfo CreateBlankSDF(string savePath)
        {
            FileInfo toReturn = new FileInfo(savePath);

            var resourceAssembly = typeof(PmLegacyDataSet).Assembly;

            //Delete the created save file if it exists for whatever reason.
            if (toReturn.Exists)
            { toReturn.Delete(); }

            // File.OpenWrite does not truncate, so the delete above is what stops bytes from a
            // longer earlier file trailing the copy. GetManifestResourceStream yields null when
            // the resource name is absent, and CopyTo then throws.
            using (var sdfStream = resourceAssembly.GetManifestResourceStream("ObveDex.Data.Legacy.BlankPowerMasterDatabase.sdf"))
            using (var fileStream = toReturn.OpenWrite())
            {
                sdfStream.CopyTo(fileStream);
                return toReturn;
            }
        }

        /// <summary>
        /// Path.GetTempFileName already creates an empty file at the returned path; the overload
        /// above deletes it and writes the blank database in its place.
        /// </summary>
        public static FileInfo CreateBlankSDF()
        { return CreateBlankSDF(Path.GetTempFileName()); }

        public static void LoadCurrentDatabaseIntoSDF(FileInfo dbFile)
        {
            IQueryable<ObveDex.Data.Entities.Sites.Site> sites = ResourceLocator.StaticResolve<TordeniaDbContext>().Sites;
            // With no key sites configured, the query stays unfiltered and every site is exported.
            // Each stored entry must parse as a long, or long.Parse throws before anything is
            // written; e.g. entries "12" and "40" export only sites 12 and 40.
            if (Properties.Settings.Default.KeySites != null && Properties.Settings.Default.KeySites.Count > 0)
            {
                HashSet<long> siteIds = Properties.Settings.Default.KeySites.Cast<string>().Select(long.Parse).ToHashSet();
                sites = sites.Where(x => siteIds.Contains(x.Id));
            }

            using (var legacyDs = new PmLegacyDataSetManager(dbFile))
            using (PmLegacyDataSet tempDataset = new PmLegacyDataSet())
            {
                //To insert we need to load the DS, insert the sites, and then update the DS all in one using statement.
                //You cannot update the SDF with a second instance of PmLegacyDataSetManager using statement.
                //Load...
                legacyDs.Load(tempDataset);
                //Accept any changes to avoid fuckups.
                tempDataset.AcceptChanges();
                //Insert the sites being exported (or all of them if we're not exporting key sites.)
                try { tempDataset.CopyFrom(sites); }
                catch (Exception)
                {
                    //Printing to trace helps for the future. That was helpul for some issues.
                    foreach (DataTable table in tempDataset.Tables)
                        foreach (DataRow row in table.GetErrors())
                        { Trace.WriteLine($"{row.GetType()}:  {row.RowError}"); }

                    // The original exception is rethrown after the row errors are traced, so
                    // Update never runs, the file gets none of the new rows and the caller still
                    // sees the failure.
                    throw;
                }
                //Finally, write a line into the "save file".
                legacyDs.Update(tempDataset);
            }
        }

        public static FileInfo CreatePopulatedSDF(string savePath)
        {
            FileInfo toReturn = CreateBlankSDF(savePath);

            LoadCurrentDatabaseIntoSDF(toReturn);
            return toReturn;
        }

        public static async Task<FileInfo> CreatePopulatedSDFAsync(string savePath)
        {
            FileInfo toReturn = new FileInfo(savePath);
            // The returned FileInfo is made before the work runs, so it only names the path; any
            // exception from the export surfaces through the awaited task.
            await Task.Run(() => { CreatePopulatedSDF(savePath); });
            return toReturn;
        }

        public static FileInfo CreatePopulatedSDF()
        { return CreatePopulatedSDF(Path.GetTempFileName()); }

        public static bool ImportSDFFile(FileInfo toImport)
        {
            BasicTestDataRecordService.FilePath = toImport.FullName;
            //Deal with the legacy database. This first block just takes the values from the legacy database in any directory (since this only does in-memory imports)
            //and puts them in the database.
            var dbCtx = ResourceLocator.StaticResolve<TordeniaDbContext>();
            using (PmLegacyDataSet sdf = new PmLegacyDataSet())
            {
                using (PmLegacyDataSetManager legacyDs = new PmLegacyDataSetManager(toImport.FullName))
                {
                    legacyDs.Load(sdf); //we just want the database version from the system table, just to make sure the database is at all correct.
                }

                // Both version cells must hold Int32 values for the unboxing casts to succeed; an
                // empty version table or another cell type throws before any data is copied.
                object sdfVersionMajor = sdf.DatabaseVersion.Rows[0][0];
                object sdfVersionMinor = sdf.DatabaseVersion.Rows[0][1];
                Version sdfVersion = new Version((int)sdfVersionMajor, (int)sdfVersionMinor);

                sdf.AcceptChanges();//this will stop things dying.

                DirectoryInfo dir = new DirectoryInfo(toImport.Directory.FullName);
                // The source file's directory is passed along with the context; a failure here
                // propagates, so true is returned only after the copy finished.
                sdf.CopyTo(dbCtx, dir);
            }
            return true;
        }
    }
}
