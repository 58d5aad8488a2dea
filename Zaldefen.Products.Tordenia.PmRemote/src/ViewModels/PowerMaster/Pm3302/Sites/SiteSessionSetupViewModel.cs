/*
 * Collects the technician names and a comment for a new test session at one site, then creates and
 * saves the session record on confirm. LoadSite attaches the site to this context and resets the
 * comment. The technician names start from the saved settings and are written back to them on
 * confirm. Confirming may refresh outdated site components after asking the user, pushes the site
 * version to the analyzer, then builds a MasterTestRecord stamped with the analyzer's serial
 * number and calibration date and saves it. Any failure is traced, shown in an error dialog and
 * rethrown.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Avalonia.Threading;
using Zaldefen.Avalonia.Util;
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

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Sites;

public class SiteSessionSetupViewModel : SelectionViewModel<OpenMasterTestRecord>
{
    private readonly TordeniaDbContext dbCtx;
    private readonly IPm3302Client tordeniaClient;
    private readonly IDialogService dialogService;

    private Site? site;

    public Site? Site
    {
        get => site;
        private set
        {
            // SetProperty returns true only on an actual change; the confirm command is then
            // refreshed on the UI thread, so its availability follows Site.
            if(SetProperty(ref site, value))
            {
                Dispatcher.UIThread.SafeInvoke(RefreshConfirmCommand);
            }
        }
    }

    /// <summary>
    /// Seeded from the saved settings, so the last names entered carry over to the next session.
    /// </summary>
    private string? techName1 = Settings.Default.Technician1;
    public string? TechName1
    {
        get => techName1;
        set => SetProperty(ref techName1, value);
    }

    private string? techName2 = Settings.Default.Technician2;
    public string? TechName2
    {
        get => techName2;
        set => SetProperty(ref techName2, value);
    }

    private string? comment = string.Empty;
    public string? Comment
    {
        get => comment;
        set => SetProperty(ref comment, value);
    }

    public SiteSessionSetupViewModel():
        this(
            Singleton<DummyTestDb>.Instance,
            Singleton<DummyDialogService>.Instance,
            Singleton<DummyPm3302Client>.Instance)
    {

    }

    public SiteSessionSetupViewModel(
        TordeniaDbContext dbCtx,
        IDialogService dialogService,
        IPm3302Client siteProvider)
    {
        this.dbCtx = disposables.Add(dbCtx);
        this.dialogService = dialogService;
        this.tordeniaClient = siteProvider;
    }

    public void LoadSite(long siteId)
    {
        // Find returns null for an unknown id, which leaves Site null and confirm unavailable.
        LoadSite(dbCtx.Sites.Find(siteId));
    }

    public void LoadSite(Site? siteInfo)
    {
        Site = siteInfo;
        Comment = string.Empty;

        if (Site is not null)
        {
            // Attaching makes this context track the site, so the later SaveChanges includes
            // changes made to it.
            dbCtx.Sites.Attach(siteInfo);
        }
    }

    protected override OpenMasterTestRecord DoConfirm()
    {
        try
        {
            // The settings are saved first, so the names persist even if a later step fails.
            Settings.Default.Technician1 = TechName1;
            Settings.Default.Technician2 = TechName2;
            Settings.Default.Save();

            // The current version is used unless the user accepts the component update below.
            var latestVersion = Site!.LatestVersion;

            // Check for discrepancies and ask the user if he wants to update the component:
            if (Site.CheckComponentUpdates() && dialogService.ShowMessage(FormatStrings.Str_SiteHasOutdatedComponents.FormatWith(Site.Name),
                    Strings.DlgTitle_Alert, Strings.Btn_Yes, Strings.Btn_No).Result)
            {
                // Blocks on the dialog's answer; the prompt appears only when
                // CheckComponentUpdates reports a difference.
                latestVersion = Site.UpdateSiteComponents().Build();
            }

            using (dialogService.ShowIndeterminateProgress(Strings.Dlg_StartingTestSession))
            {
                // The push comes before the record is built, so a failed push leaves no record
                // saved.
                tordeniaClient.PushLegacyDb(dbCtx, latestVersion);

                var newTest = latestVersion.CreateNewTestRecord();

                newTest.AnalyzerSerial = tordeniaClient.SerialNumber;
                newTest.CalibrationDate = tordeniaClient.LastCalibration;
                newTest.Technician1 = TechName1;
                newTest.Technician2 = TechName2;
                newTest.Comment = Comment;

                var test = newTest.Build();
                dbCtx.MasterTestRecords.Add(test);
                // Persists the new record together with any tracked site changes.
                dbCtx.SaveChanges();

                return test;
            }
        }
        catch (Exception e)
        {
            System.Diagnostics.Trace.TraceError(e.ToString());

            // The error dialog's task runs on a pool thread and is waited on, so the exception is
            // rethrown only after ShowError's task completes.
            Task.Run(async () =>
                await dialogService.ShowError(e, "Error")).Wait();

            throw;
        }
    }
}
