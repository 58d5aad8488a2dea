/*
 * Merges several stored sites into one. The site whose latest version was created earliest is kept
 * and can be renamed through an input dialog. Merge history is recorded first, then every other
 * site's master test records are repointed to the kept site and that site is deleted. A final
 * SaveChanges persists the rename, the history and the repointed records.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Zaldefen.Mvvm.Services.Dialog;
using ObveDex.Data.Entities.Database;
using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.EfCore;
using Zaldefen.Products.Tordenia.PmRemote.Extensions;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data
{
    public class SiteMergeService
    {
        public void MergeSites(IEnumerable<Site> sitesToMerge, string newSiteName, TordeniaDbContext dbCtx, IDialogService dialogService = null)
        {
            var sitesFromDb = dbCtx.Sites
                .Include(c => c.Versions)
                .Include(c => c.LatestVersion)
                .Include(c => c.MasterTestRecords)
                .Where(s => sitesToMerge.Select(stm => stm.Id).Contains(s.Id))
                .ToList();

            // E.g. sites whose latest versions were created at 09:00 and 11:00 keep the 09:00 one.
            // First throws if none of the given ids was found.
            Site masterSite = sitesFromDb.OrderBy(c => c.LatestVersion.Created).First();

            if (dialogService != null)
            {
                // The dialog opens prefilled with the kept site's current name; its answer is
                // waited for synchronously and becomes the new name.
                string newSavedName = dialogService.ShowInputDialog(Strings.Btn_Continue, Strings.SiteMerge_Message, masterSite.Name).Result;
                masterSite.Name = newSavedName;
            }

            HandleMergeHistory(dbCtx, sitesToMerge, masterSite);

            foreach (var site in sitesFromDb.Where(c => c != masterSite))
            {
                foreach (var masterTestRecord in site.MasterTestRecords.ToList())
                {
                    // The record and its site version both point at the kept site.
                    masterTestRecord.Site = masterSite;
                    masterTestRecord.SiteVersion.Site = masterSite;
                }
                // Saved before the delete, so the moved records and versions have left this site's
                // collections and are not deleted with it.
                dbCtx.SaveChanges();

                DeleteSite(site, dbCtx);
            }

            dbCtx.SaveChanges();
        }

        public void DeleteSite(Site toDelete, TordeniaDbContext dbCtx)
        {
            // Each stage is saved separately (versions, tests, master test records, then the
            // site), so dependents are gone before the rows they reference; all stages share one
            // transaction.
            using var transaction = dbCtx.Database.BeginTransaction();
            try
            {
                //Remove Site descriptions
                dbCtx.RemoveRange(toDelete.Versions);
                dbCtx.SaveChanges();

                //Remove Master Tests and their tests
                foreach (var mtr in toDelete.MasterTestRecords)
                {
                    dbCtx.RemoveRange(mtr.AllTests);
                }
                dbCtx.SaveChanges();

                //Remove Master Tests
                dbCtx.RemoveRange(toDelete.MasterTestRecords);
                dbCtx.SaveChanges();

                //Remove Site
                dbCtx.Remove(toDelete);
                dbCtx.SaveChanges();

                transaction.Commit();
            }
            catch (Exception ex)
            {
                // On any failure every stage is rolled back and the error goes on to the caller,
                // with the site still present.
                transaction.Rollback();
                throw;
            }
        }

        private MasterTestRecord CreateRemappedRecord(MasterTestRecord toCopy, Site toBindTo)
        {
            MasterTestRecord toReturn = toCopy.CreateCopy();
            toCopy.SiteVersion.Site = toBindTo;
            toReturn.Site = toBindTo;
            return toReturn;
        }

        private void HandleMergeHistory(TordeniaDbContext dbCtx, IEnumerable<Site> sitesToMerge, Site masterSite)
        {
            //We have to handle all sites that this site contains - since an older site could've been putting into this site earlier.
            foreach (var site in sitesToMerge)
            {
                if (site == masterSite) continue;

                // A site that earlier absorbed others has rows whose MergedID is its id; each such
                // row is repointed to the kept site, and a row is added for the site itself. E.g. if
                // A was merged into B and B now merges into C, the A row becomes A→C and a B→C row
                // is added.
                foreach (var merged in dbCtx.SiteMergeHistory.Where(c => c.MergedID == site.Id))
                {
                    merged.MergedID = masterSite.Id;
                }
                SiteMergeInfo smi = new SiteMergeInfo() { MergedID = masterSite.Id, RemovedID = site.Id, RemovedNamed = site.Name };
                dbCtx.SiteMergeHistory.Add(smi);
            }
        }
    }
}
