using Avalonia;
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Services;
using Unity;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Design.ViewModels.PowerMaster.Connection;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.License;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Connection;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Sites;
using static Tests.PmRemote.PmRemoteTestEnv;

namespace Tests.Field;

/// <summary>
/// PmRemote started with --emulate-analyzer on a new SQLite database (PmRemoteTestEnv's temp folders): the locator registers the
/// emulated connector as its option handling does (the test host's own arguments don't parse).
/// The emulated device answers at once, except for its 1 s pulse spacing.
/// </summary>
internal static class FieldEnv
{
    public static ResourceLocator FieldLocator(string db)
    {
        NewProcess();
        DbSettings.Default.Reset();
        DbSettings.Default.SqliteDataseLocation = TempFile(db);
        var ioc = new UnityContainer();
        var locator = new ResourceLocator(ioc);
        ioc.RegisterType<ConnectorViewModel, DeviceEmulationConnector>();
        Application.Current!.Resources["ResourceLocator"] = locator;
        // App's start: the licence, then the database connection test (creates and migrates the file).
        PrmLicenseService.InitLicenseType();
        Assert.Equal(IDbProivderFactory.DbConnectionStatus.Success, locator.Resolve<IDbProivderFactory>().TestConnection());
        Dummy3302ServiceBase.LatencyMs = Dummy3302ServiceBase.LatencyMsLong = Dummy3302ServiceBase.LatencyMsShort = 10;
        return locator;
    }

    /// <summary>
    /// Connect as the status bar does: its command opens the connector dialog over the main window,
    /// the emulated analyzer is detected and picked.
    /// </summary>
    public static AnalyzerStatusViewModel Connect(ResourceLocator locator)
    {
        var main = locator.MainViewModel;
        var status = locator.Resolve<AnalyzerStatusViewModel>();
        status.ConnectAnalyzerCommand.Execute(null);
        Assert.True(Tests.PmRemote.PmRemoteTestEnv.WaitFor(() => main.DialogViewModel is ConnectorViewModel c && c.Analyzers?.Selection != null));
        var connector = (ConnectorViewModel)main.DialogViewModel;
        Assert.IsType<DeviceEmulationConnector>(connector);
        connector.SelectAnalyzerCommand.Execute(null);
        Assert.True(Tests.PmRemote.PmRemoteTestEnv.WaitFor(() => status.IsConnected && main.DialogViewModel is null));
        return status;
    }

    /// <summary>
    /// A transformer-rated 9S site with a meter, as the editors save one.
    /// </summary>
    public static Site AddSite(TordeniaDbContext ctx, string name)
    {
        var meter = new Meter.Builder { Manufacturer = ctx.ComponentManufacturers.First() }.Build();
        var site = new Site.Builder { Name = name, Setup = ctx.TestSetups.First() }.Build();
        ctx.Meters.Add(meter);
        ctx.Sites.Add(site);
        ctx.SaveChanges();
        var mvb = meter.NewVersion();
        mvb.Model = "M1"; mvb.CatalogNumber = "CAT-9S"; mvb.MeterForm = ctx.MeterForms.Find(9L); mvb.Kt = 1.8;
        mvb.AccuracyClass = ctx.MeterAccuracyClasses.Find("0.2"); mvb.Class = 20; mvb.Voltage = 120;
        var version = mvb.Build();
        var svb = site.GetNewVersion();
        svb.MeterForm = mvb.MeterForm;
        svb.ServiceType = ctx.Set<ObveDex.Data.Entities.Sites.Services.ServiceType>().Find(1009L);
        svb.ServiceDescription = ctx.ServiceDescriptions.Single(d => d.LegacyId == "S000F09");
        svb.Meter.Asset = version; svb.Meter.Serial = "SN-1";
        svb.Build();
        ctx.SaveChanges();
        return site;
    }

    /// <summary>
    /// Runs the UI jobs until the condition holds (a timed meter test takes a few seconds).
    /// </summary>
    public static bool WaitFor(Func<bool> condition, int seconds)
    {
        var until = DateTime.UtcNow.AddSeconds(seconds);
        while (!condition() && DateTime.UtcNow < until)
            Tests.PmRemote.PmRemoteTestEnv.WaitFor(condition);
        return condition();
    }

    /// <summary>
    /// The field hub's site selection: the site is picked and a session started with a technician.
    /// </summary>
    public static async Task StartSession(PowerMasterRemoteViewModel hub, Site site)
    {
        await hub.GotoSiteNavigationAsync();
        var nav = Assert.IsType<SiteNavigationViewModel>(hub.Focus);
        var list = Assert.IsType<SiteSelectionViewModel>(nav.Focus);
        Assert.True(Tests.PmRemote.PmRemoteTestEnv.WaitFor(() => list.Sites.Any()));
        list.SelectedSite = list.Sites.Single(s => s.Id == site.Id);
        list.ConfirmCommand.Execute(null);
        Assert.True(Tests.PmRemote.PmRemoteTestEnv.WaitFor(() => nav.Focus is SiteSessionSetupViewModel));
        var session = (SiteSessionSetupViewModel)nav.Focus;
        session.TechName1 = "Tech";
        session.ConfirmCommand.Execute(null);
        Assert.True(Tests.PmRemote.PmRemoteTestEnv.WaitFor(() => hub.MasterTestRecord != null));
    }
}
