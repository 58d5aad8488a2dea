/*
 * Sends a test site and meter site descriptions to the analyzer's own database through a
 * TordeniaDbContext. Only the three-argument IEnumerable overload is abstract, and every other overload
 * funnels into it, the async ones via Task.Run. Only the params overload adds the test site into
 * the site collection; the IEnumerable overloads pass the sites as given.
 */
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities.Sites;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;

/// <summary>
/// Defines a client that can accomplish test operations with a 3302 installation.
/// </summary>
public interface I3302SiteInformationProvider
{
    /// <summary>
    /// Push the test site and meter site information to the 3302 database.
    /// </summary>
    void PushLegacyDb(TordeniaDbContext dbctx, SiteDescription testSite, IEnumerable<SiteDescription> sites);
    /// <summary>
    /// With a test site, the sites go into a HashSet, which removes duplicates by SiteDescription
    /// equality and adds the test site; for example, sites [A, B, A] with test site T become {A, B,
    /// T}, in no guaranteed order.
    /// </summary>
    public void PushLegacyDb(TordeniaDbContext dbctx, SiteDescription testSite, params SiteDescription[] sites)
    {
        // The cast makes the call bind to the IEnumerable overload; without it the array would
        // match this params overload again and recurse without end.
        if (testSite is null)
            PushLegacyDb(dbctx, null, (IEnumerable<SiteDescription>)sites);
        else
        {
            var siteSet = new HashSet<SiteDescription>(sites);
            siteSet.Add(testSite);
            PushLegacyDb(dbctx, testSite, siteSet);
        }
    }
    
    /// <summary>
    /// Push the test site and meter site information to the 3302 database.
    /// </summary>
    public Task PushLegacyDbAsync( TordeniaDbContext dbctx, SiteDescription testSite, params SiteDescription[] sites)
        => Task.Run(() => PushLegacyDb(dbctx, testSite, sites));

    /// <summary>
    /// Push the test site and meter site information to the 3302 database.
    /// </summary>
    void PushLegacyDb(TordeniaDbContext dbctx, IEnumerable<SiteDescription> sites)
        => PushLegacyDb(dbctx, null, sites);

    /// <summary>
    /// Push the test site and meter site information to the 3302 database.
    /// </summary>
    public Task PushLegacyDbAsync(TordeniaDbContext dbctx, IEnumerable<SiteDescription> sites)
        => Task.Run(() => PushLegacyDb(dbctx, sites));

    /// <summary>
    /// Push the test site and meter site information to the 3302 database.
    /// </summary>
    public Task PushLegacyDbAsync(TordeniaDbContext dbctx, SiteDescription testSite, IEnumerable<SiteDescription> sites)
        => Task.Run(() => PushLegacyDb(dbctx, testSite, sites));
}
