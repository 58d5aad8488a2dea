/*
 * Lists stored phantom load setups for the DataManager base and hides or restores them by changing
 * IsEnabled rather than deleting rows. Listing, editing through PhantomLoadSetupEditor and the
 * hide or unhide writes all go through the injected database context. Each hide or unhide ends
 * with a single save.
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
  public class PhantomLoadSetupManager : DataManager<PhantomLoadSetup>
  {
    #region constructors
    public PhantomLoadSetupManager()
      : this(Singleton<DummyDialogService>.Instance, Singleton<DummyTestDb>.Instance, Singleton<ResourceLocator>.Instance)
    {
      this.EnsureDesignMode();
    }

    public PhantomLoadSetupManager(IDialogService dialogService, TordeniaDbContext dbCtx, IViewModelLocator vmLocator)
      : base(dialogService, dbCtx, vmLocator)
    {
    }
    #endregion


    protected override long? GetSelectedId(PhantomLoadSetup item) => item?.Id;

    protected override IQueryable<PhantomLoadSetup> FetchItems()
    {
      // Factory setups come first because true sorts ahead of false in descending order; names
      // then ascend within each group.
      var query = dbCtx.PhantomLoadSetups.OrderByDescending(x => x.IsFactory).ThenBy(x => x.Name);
      // With ShowHidden off, disabled setups are left out of the list.
      return ShowHidden ? query : query.Where(x => x.IsEnabled);
    }

    protected override UnversionedEntityEditViewModel<PhantomLoadSetup> GetEditor() => vmLocator.ResolveViewModel<PhantomLoadSetupEditor>();

    protected override void HideItems(IEnumerable<PhantomLoadSetup> items)
    {
      // Duplicate ids collapse in the set, and only rows whose flag differs from the target are
      // loaded and changed.
      var ids = items.Select(x => x.Id).ToHashSet();
      foreach (var s in dbCtx.PhantomLoadSetups.Where(x => ids.Contains(x.Id) && x.IsEnabled))
        s.IsEnabled = false;
      dbCtx.SaveChanges();
    }

    protected override void UnhideItems(IEnumerable<PhantomLoadSetup> items)
    {
      // Mirrors HideItems: only disabled rows among the given ids are loaded and re-enabled. An
      // empty input changes nothing.
      var ids = items.Select(x => x.Id).ToHashSet();
      foreach (var s in dbCtx.PhantomLoadSetups.Where(x => ids.Contains(x.Id) && !x.IsEnabled))
        s.IsEnabled = true;
      dbCtx.SaveChanges();
    }
  }
}
