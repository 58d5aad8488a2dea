/*
 * Lists stored integrated-site test setups and hides or restores them by flipping their IsEnabled
 * flag, through overrides of the DataManager base. FetchItems builds the ordered list, filtered to
 * enabled rows unless ShowHidden is on. GetEditor supplies the editor view model. HideItems and
 * UnhideItems write flag changes straight to the shared database context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zaldefen.Mvvm.Services;
using Zaldefen.Mvvm.Services.Dialog;
using ObveDex.Data.Entities.Tests.Setups;
using ObveDex.Data.EfCore;
using Zaldefen.Common.Util;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Avalonia.Design;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Microsoft.EntityFrameworkCore;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Setups
{
  public class IntegratedSiteTestManager : DataManager<IntegratedSiteTestSetup>
  {
    #region constructors
    public IntegratedSiteTestManager()
      : this(Singleton<DummyDialogService>.Instance, Singleton<DummyTestDb>.Instance, Singleton<ResourceLocator>.Instance)
    {
      this.EnsureDesignMode();
    }

    public IntegratedSiteTestManager(IDialogService dialogService, TordeniaDbContext dbCtx, IViewModelLocator vmLocator)
      : base(dialogService, dbCtx, vmLocator)
    {
    }
    #endregion


    protected override long? GetSelectedId(IntegratedSiteTestSetup item) => item?.Id;

    protected override IQueryable<IntegratedSiteTestSetup> FetchItems()
    {
      // Descending on the boolean puts factory setups (true) ahead of user setups, and names sort
      // alphabetically within each group.
      var query = dbCtx.TestSetups.OrderByDescending(x => x.IsFactory).ThenBy(x => x.Name);
      return ShowHidden ? query : query.Where(x => x.IsEnabled);
    }

    protected override UnversionedEntityEditViewModel<IntegratedSiteTestSetup> GetEditor() => vmLocator.ResolveViewModel<IntegratedSiteTestEditor>();

    protected override void HideItems(IEnumerable<IntegratedSiteTestSetup> items)
    {
      // The hash set drops duplicate ids. An empty input matches no rows, so SaveChanges runs with
      // nothing to write.
      var ids = items.Select(x => x.Id).ToHashSet();
      // Only rows whose flag would actually change are loaded, and one SaveChanges covers them
      // all.
      foreach (var s in dbCtx.TestSetups.Where(x => ids.Contains(x.Id) && x.IsEnabled))
        s.IsEnabled = false;
      dbCtx.SaveChanges();
    }

    protected override void UnhideItems(IEnumerable<IntegratedSiteTestSetup> items)
    {
      var ids = items.Select(x => x.Id).ToHashSet();
      foreach (var s in dbCtx.TestSetups.Where(x => ids.Contains(x.Id) && !x.IsEnabled))
        s.IsEnabled = true;
      dbCtx.SaveChanges();
    }
  }
}
