/*
 * Walks every site's latest version and points the meter and each CT and PT phase asset at the
 * latest version of its own component. Each version is then marked modified, and all changes are
 * saved in one call at the end.
 */
using Microsoft.EntityFrameworkCore;
using ObveDex.Data.Entities.Sites;
using ObveDex.Data.EfCore;

namespace ObveDex.Data.Extensions
{
    public static class TordeniaDbContextExtensions
    {

        public static void UpdateSitesWithLatestComponentVersions(this TordeniaDbContext dbCtx)
        {
            // The query is deferred: it runs when the loop enumerates it and yields one
            // LatestVersion per site.
            var toUpd = from site in dbCtx.Sites
                            select site.LatestVersion;

            foreach (var site in toUpd)
            {
                //Update all CT PTS
                site.Meter.Asset = site.Meter.Asset != null ? site.Meter.Asset?.Component.LatestVersion : null;
                // A null asset stays null. The ?. guards only Asset, so a non-null asset needs a
                // non-null Component.
                site.CurrentTransformers.Phase1.Asset = site.CurrentTransformers.Phase1.Asset != null ? site.CurrentTransformers.Phase1.Asset?.Component.LatestVersion : null;
                site.CurrentTransformers.Phase2.Asset = site.CurrentTransformers.Phase2.Asset != null ? site.CurrentTransformers.Phase2.Asset?.Component.LatestVersion : null;
                site.CurrentTransformers.Phase3.Asset = site.CurrentTransformers.Phase3.Asset != null ? site.CurrentTransformers.Phase3.Asset?.Component.LatestVersion : null;
                site.PotentialTransformers.Phase1.Asset = site.PotentialTransformers.Phase1.Asset != null ? site.PotentialTransformers.Phase1.Asset?.Component.LatestVersion : null;
                site.PotentialTransformers.Phase2.Asset = site.PotentialTransformers.Phase2.Asset != null ? site.PotentialTransformers.Phase2.Asset?.Component.LatestVersion : null;
                site.PotentialTransformers.Phase3.Asset = site.PotentialTransformers.Phase3.Asset != null ? site.PotentialTransformers.Phase3.Asset?.Component.LatestVersion : null;

                // Setting the state to Modified flags every scalar property of the version for
                // update, not just the reassigned assets.
                dbCtx.Entry(site).State = EntityState.Modified;
            }

            // Saving once after the loop writes all sites' changes together.
            dbCtx.SaveChanges();
        }

    }
}
