/*
 * Backs the management list of current transformers and hands edits to a CurrentTransformerEditor
 * resolved from the view model locator. FetchItems loads each transformer with its manufacturer,
 * latest version and that version's accuracy and burden classes, leaves out hidden rows unless
 * ShowHidden is set, and orders the result. Hiding and unhiding only flip IsEnabled on rows
 * re-read by id, so records are kept, never deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Zaldefen.Avalonia.Design;
using Zaldefen.Mvvm.Services;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.Entities;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.EfCore;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Sites.Components
{
    public class CurrentTransformerManager : DataManager<CurrentTransformer>
    {
        public CurrentTransformerManager()
            : this(Zaldefen.Common.Util.Singleton<Design.Services.DummyDialogService>.Instance,
                  Zaldefen.Common.Util.Singleton<Design.Services.Data.DummyTestDb>.Instance,
                  Zaldefen.Common.Util.Singleton<Services.ResourceLocator>.Instance)
        {
            // Used only by the designer; the chained constructor receives dummy dialog and
            // database services.
            this.EnsureDesignMode();
        }
        public CurrentTransformerManager(IDialogService dialogService, TordeniaDbContext dbCtx,
            IViewModelLocator vmLocator)
            : base(dialogService, dbCtx, vmLocator) { }

        protected override long? GetSelectedId(CurrentTransformer item)
        {
            return item?.Id;
        }

        protected override IQueryable<CurrentTransformer> FetchItems()
        {
            IQueryable<CurrentTransformer> linq = dbCtx.CurrentTransformers;
            linq = linq.Include(x => x.Manufacturer);
            linq = linq.Include(x => x.LatestVersion)
                .ThenInclude(x => x.AccuracyClass);
            linq = linq.Include(x => x.LatestVersion)
                .ThenInclude(x => x.BurdenClass);
            // Hidden transformers are those with IsEnabled false; they appear only while
            // ShowHidden is true.
            linq = ShowHidden ? linq : linq.Where(x => x.IsEnabled);
            // Sorts by catalogue number, then model, then nameplate ratio, then accuracy class
            // label, so rows sharing a catalogue number are grouped together.
            return linq.OrderBy(x => x.LatestVersion.CatalogNumber)
                .ThenBy(x => x.LatestVersion.Model)
                .ThenBy(x => x.LatestVersion.NameplateRatio)
                .ThenBy(x => x.LatestVersion.AccuracyClass.Label);
        }
        protected override VersionedEntityEditViewModel<CurrentTransformer,
            CurrentTransformerVersion, CurrentTransformerVersion.Builder> GetEditor()
        {
            return vmLocator.ResolveViewModel<CurrentTransformerEditor>();
        }
        /// <summary>
        /// Re-reads the rows by id in this context rather than trusting the passed instances, and
        /// skips ones already hidden. All changes are saved in one call, and an empty selection
        /// saves nothing new.
        /// </summary>
        protected override void HideItems(IEnumerable<CurrentTransformer> items)
        {
            var ids = items.Select(x => x.Id).ToHashSet();
            foreach (var s in dbCtx.CurrentTransformers.Where(x =>
                ids.Contains(x.Id) && x.IsEnabled))
            {
                s.IsEnabled = false;
            }
            dbCtx.SaveChanges();
        }
        /// <summary>
        /// Mirrors HideItems: only rows that are currently hidden are re-enabled, then all changes
        /// are saved together.
        /// </summary>
        protected override void UnhideItems(IEnumerable<CurrentTransformer> items)
        {
            var ids = items.Select(x => x.Id).ToHashSet();
            foreach (var s in dbCtx.CurrentTransformers.Where(x =>
                ids.Contains(x.Id) && !x.IsEnabled))
            {
                s.IsEnabled = true;
            }
            dbCtx.SaveChanges();
        }
    }
}
