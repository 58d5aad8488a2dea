/*
 * Moves the technician between site screens. The site list comes first; confirming a site opens
 * session setup, and asking to edit it opens the data-management site editor. Cancelling or
 * returning from either screen shows a newly loaded list. Each screen is created new, gets the
 * same context, dialog service and analyzer client, and is shown through SetFocus. The list and
 * session handlers check CheckFocus(sender) so that events from a screen that no longer has focus
 * are ignored. A confirmed session record is broadcast through WeakReferenceMessenger and
 * MasterTestRecordChanged before focus is released.
 */
using System;
using System.Threading.Tasks;
using Zaldefen.Common;
using Zaldefen.Common.Collections;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Entities.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;
using CommunityToolkit.Mvvm.Messaging;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Sites;

public class SiteNavigationViewModel : NavigableViewModel
{
    private readonly IDialogService dialogService;
    private readonly TordeniaDbContext dbCtx;
    private readonly IPm3302Client siteProvider;

    public SiteSelectionViewModel SiteSelectionViewModel { get; }
    public SiteSessionSetupViewModel SiteSessionSetupViewModel { get; }

    public SiteNavigationViewModel()
        : this(
            Singleton<DummyDialogService>.Instance,
            Singleton<DummyTestDb>.Instance,
            Singleton<DummyPm3302Client>.Instance)
    {
    }

    public SiteNavigationViewModel(
        IDialogService dialogService,
        TordeniaDbContext dbCtx,
        IPm3302Client siteProvider)
    {
        this.dialogService = dialogService;
        this.dbCtx = disposables.Add(dbCtx);
        this.siteProvider = siteProvider;
    }

    /// <inheritdoc />
    public void ResetFocus()
    {
        // Blocks the caller until the site list screen is shown and its sites have loaded.
        ResetFocusAsync().Wait();
    }

    /// <inheritdoc />
    public async Task ResetFocusAsync()
    {
        await GotoSiteSelectScreenAsync();
    }

    #region Step 1

    private async Task GotoSiteSelectScreenAsync()
    {
        var newSelectionScreen = new SiteSelectionViewModel(siteProvider, dialogService, dbCtx);

        // Loading starts before the screen gets focus, so the list fills while it is shown; it is
        // awaited last, so callers resume only once the sites are in.
        var lastly = newSelectionScreen.LoadSitesAsync();

        newSelectionScreen.Canceled += SiteListScreen_Canceled;
        newSelectionScreen.Confirmed += SiteListScreen_Confirmed;
        newSelectionScreen.EditSite += SiteListScreen_EditSite;

        SetFocus(newSelectionScreen);
        
        await lastly;
    }

    private void SiteListScreen_EditSite(object sender, Site e)
    {
        // Drops events from a list screen that has already been replaced.
        if (!CheckFocus(sender))
        {
            return;
        }

        // The latest version is passed on, but the editor uses only the site's Id.
        GotoSiteEditorScreen(e.LatestVersion);
    }

    private void SiteListScreen_Confirmed(object sender, Site e)
    {
        if (!CheckFocus(sender))
        {
            return;
        }

        GotoSiteSessionStartScreen(e.LatestVersion);
    }
    
    private void SiteListScreen_Canceled(object sender, EventArgs e)
    {
        if (!CheckFocus(sender))
        {
            return;
        }

        // Cancelling the list leaves the workflow: focus is released to the owner and no screen is
        // kept.
        RaiseReleaseFocus();
        ClearFocus();
    }

    #endregion
    #region Step 2.1

    private void GotoSiteSessionStartScreen(SiteDescription site)
    {
        var newSelectionScreen = new SiteSessionSetupViewModel(dbCtx, dialogService, siteProvider);

        // Session setup receives the Site entity rather than the version.
        newSelectionScreen.LoadSite(site.Site);

        newSelectionScreen.Canceled += SiteSessionStartScreen_Canceled;
        newSelectionScreen.Confirmed += SiteSessionStartScreen_Confirmed;

        SetFocus(newSelectionScreen);
    }

    private void SiteSessionStartScreen_Confirmed(object sender, OpenMasterTestRecord e)
    {
        if (!CheckFocus(sender))
        {
            return;
        }

        // The record goes first to messenger recipients, then to direct event subscribers; focus
        // is released afterwards but not cleared.
        WeakReferenceMessenger.Default.Send(e);
        MasterTestRecordChanged?.Invoke(this, e);

        RaiseReleaseFocus();
    }

    private async void SiteSessionStartScreen_Canceled(object sender, EventArgs e)
    {
        if (!CheckFocus(sender))
        {
            return;
        }

        await GotoSiteSelectScreenAsync();
    }

    #endregion
    #region Step 2.2

    private void GotoSiteEditorScreen(SiteDescription site)
    {
        // The loading dialog stays open only until this method returns, covering editor creation
        // and loading the entity.
        using var d = dialogService.ShowTemporaryDialog(Strings.Dlg_LoadingSite, string.Empty);

        var editor = new ViewModels.Data.Management.Sites.SiteEditor(dialogService, dbCtx);

        // Edit mode makes the editor load the existing site by its Id instead of creating a new
        // one.
        editor.IsCreationMode = false;
        editor.SetEntity(site.Site.Id);

        editor.Confirmed += Return_From_Editor;
        editor.Canceled += Return_From_Editor_Cancel;

        SetFocus(editor);
    }

    /// <summary>
    /// Editor results skip the focus check; any return goes back to a reloaded list.
    /// </summary>
    private async void Return_From_Editor_Cancel(object sender, EventArgs e)
    {
        await GotoSiteSelectScreenAsync();
    }

    /// <summary>
    /// The saved entity's id is not used; the list reload picks up the change.
    /// </summary>
    private async void Return_From_Editor(object sender, long e)
    {
        await GotoSiteSelectScreenAsync();
    }
    #endregion

    private async void SiteEditorScreen_Return(object sender, EventArgs e)
    {
        await GotoSiteSelectScreenAsync();
    }

    /// <summary>
    /// Raised only when a session setup is confirmed, carrying the new record.
    /// </summary>
    public event EventHandler<OpenMasterTestRecord>? MasterTestRecordChanged;
}
