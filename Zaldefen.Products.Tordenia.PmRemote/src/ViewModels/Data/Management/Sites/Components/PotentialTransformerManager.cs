/*
 * Lists potential transformers for a management view, with each one's manufacturer and
 * latest-version accuracy and burden classes loaded, and hides or shows them again by flipping
 * their enabled flag. The base manager drives these overrides: it asks for the query, for an
 * editor resolved through the view-model locator, and for the id it uses to track the selection.
 */
using ObveDex.Data.Entities.Sites.Components;
using Microsoft.EntityFrameworkCore;
using Zaldefen.Avalonia.Design;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.EfCore;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;
using Zaldefen.Products.Tordenia.PmRemote.Services;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Sites.Components;

public class PotentialTransformerManager : DataManager<PotentialTransformer>
{
    /// <summary>
    /// Parameterless constructor that routes to the main one using shared singleton services.
    /// </summary>
    public PotentialTransformerManager()
        : this( Singleton<DummyDialogService>.Instance, Singleton<DummyTestDb>.Instance, Singleton<ResourceLocator>.Instance ) { this.EnsureDesignMode(); }

    public PotentialTransformerManager(IDialogService dialogService, TordeniaDbContext dbCtx, IViewModelLocator vmLocator)
        : base( dialogService, dbCtx, vmLocator ) { }


    protected override long? GetSelectedId(PotentialTransformer? item)
        => item?.Id;

    /// <summary>
    /// LatestVersion is included twice because each ThenInclude branch needs its own Include chain;
    /// the rows come back sorted by catalog number, then model, then ratio, then accuracy class
    /// label.
    /// </summary>
    protected override IQueryable<PotentialTransformer> FetchItems()
    {
        IQueryable<PotentialTransformer> query = dbCtx.PotentialTransformers;

        query = query.Include( x => x.Manufacturer );
        query = query.Include( x => x.LatestVersion ).ThenInclude( x => x.AccuracyClass );
        query = query.Include( x => x.LatestVersion ).ThenInclude( x => x.BurdenClass );

        // Hidden transformers are rows with IsEnabled false, and they are listed only while
        // ShowHidden is set.
        query = ShowHidden
            ? query
            : query.Where( x => x.IsEnabled );

        return query.OrderBy( x => x.LatestVersion.CatalogNumber )
                    .ThenBy( x => x.LatestVersion.Model )
                    .ThenBy( x => x.LatestVersion.NameplateRatio )
                    .ThenBy( x => x.LatestVersion.AccuracyClass.Label );
    }

    protected override VersionedEntityEditViewModel<PotentialTransformer, PotentialTransformerVersion, PotentialTransformerVersion.Builder> GetEditor()
        => vmLocator.ResolveViewModel<PotentialTransformerEditor>();

    /// <summary>
    /// Rows are re-read from the context by id, and only those still enabled are changed, so
    /// already hidden ones are skipped and duplicate ids collapse in the set; one SaveChanges
    /// covers the whole batch.
    /// </summary>
    protected override void HideItems(IEnumerable<PotentialTransformer> items)
    {
        var ids = items.Select( x => x.Id ).ToHashSet();
        foreach (var source in dbCtx.PotentialTransformers.Where( x => ids.Contains( x.Id ) && x.IsEnabled) )
            source.IsEnabled = false;

        dbCtx.SaveChanges();
    }

    /// <summary>
    /// Mirror of HideItems, touching only rows that are currently disabled.
    /// </summary>
    protected override void UnhideItems(IEnumerable<PotentialTransformer> items)
    {
        var ids = items.Select( x => x.Id ).ToHashSet();
        foreach (var source in dbCtx.PotentialTransformers.Where( x => ids.Contains( x.Id ) && !x.IsEnabled) )
            source.IsEnabled = true;

        dbCtx.SaveChanges();
    }
}
