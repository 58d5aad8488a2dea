/*
 * Lists meters for the catalogue screen. FetchItems builds a query that loads each meter's
 * manufacturer, latest version and that version's accuracy class. Hidden meters are dropped unless
 * ShowHidden is set. Editing goes to a MeterEditor resolved from the view model locator. Hiding
 * and unhiding flip IsEnabled in the database and save the change.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Zaldefen.Avalonia.Design;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services;
using Zaldefen.Mvvm.Services.Dialog;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.EfCore;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;
using Zaldefen.Products.Tordenia.PmRemote.Services;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Sites.Components
{
    public class MeterManager
        : DataManager<Meter>
    {
        #region Constructors

        public MeterManager()
            : this(Singleton<DummyDialogService>.Instance, Singleton<DummyTestDb>.Instance, Singleton<ResourceLocator>.Instance)
        {
            this.EnsureDesignMode();

        }

        public MeterManager(IDialogService dialogService, TordeniaDbContext dbCtx, IViewModelLocator vmLocator)
           : base(dialogService, dbCtx, vmLocator)
        {
        }


        #endregion //Constructors

        #region Methods

        /// <summary>
        /// A null item gives a null id.
        /// </summary>
        protected override long? GetSelectedId(Meter? item)
        {
            return item?.Id;
        }

        protected override IQueryable<Meter> FetchItems()
        {
            IQueryable<Meter> result = dbCtx.Meters;
            result = result.Include(x => x.Manufacturer)
                .Include(x => x.LatestVersion)
                .ThenInclude(x => x.AccuracyClass);
            result = ShowHidden ? result : result.Where(x => x.IsEnabled);

            // Rows with the same catalog number are ordered by model, then meter form id, then Kt,
            // so the list order stays stable between fetches.
            return result
                .OrderBy(x => x.LatestVersion.CatalogNumber)
                .ThenBy(x => x.LatestVersion.Model)
                .ThenBy(x => x.LatestVersion.MeterForm.Id)
                .ThenBy(x => x.LatestVersion.Kt)
                ;

        }


        protected override VersionedEntityEditViewModel<Meter, MeterVersion, MeterVersion.Builder> GetEditor()
        {
            return vmLocator.ResolveViewModel<MeterEditor>();
        }


        /// <summary>
        /// The ids go into a set, so duplicates in items count once. Only meters that are still
        /// enabled are loaded and changed. SaveChanges runs even when nothing matched.
        /// </summary>
        protected override void HideItems(IEnumerable<Meter> items)
        {
            var ids = items.Select(x => x.Id).ToHashSet();

            foreach (var dbItem in dbCtx.Meters.Where(x => ids.Contains(x.Id) && x.IsEnabled))
            {
                dbItem.IsEnabled = false;
            }

            dbCtx.SaveChanges();
        }

        /// <summary>
        /// Mirror of HideItems: only meters that are currently hidden are loaded and re-enabled.
        /// </summary>
        protected override void UnhideItems(IEnumerable<Meter> items)
        {
            var ids = items.Select(x => x.Id).ToHashSet();

            foreach (var dbItem in dbCtx.Meters.Where(x => ids.Contains(x.Id) && !x.IsEnabled))
            {
                dbItem.IsEnabled = true;
            }

            dbCtx.SaveChanges();
        }
        #endregion //Methods
    }
}
