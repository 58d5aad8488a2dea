using Avalonia.Headless.XUnit;
using ObveDex.Data.EfCore;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Sites;
using static Tests.Field.FieldEnv;
using static Tests.PmRemote.PmRemoteTestEnv;

namespace Tests.Field;

public class FieldTests
{
    // J15: the status bar connects to the emulated PM3302, shows its serial number and polls the
    // battery; disconnect drops it.
    [AvaloniaFact]
    public void Analyzer_Connects_ShowsStatusAndBattery_AndDisconnects()
    {
        var locator = FieldLocator("j15.db");
        var status = Connect(locator);

        Assert.Equal("6618A-SIM", status.SerialNumber);
        Assert.True(WaitFor(() => status.AnalyzerStatusString == "6618A-SIM - 75%"));
        Assert.Equal(75, status.BatteryChargePercent);
        Assert.Equal("335(V) - 13%", status.LoadBoxStatusString);

        status.DisconnectAnalyzerCommand.Execute(null);
        Assert.True(WaitFor(() => !status.IsConnected && status.SerialNumber == ""));
        // the field hub tells the user; the message is acknowledged
        var main = locator.MainViewModel;
        Assert.True(WaitFor(() => main.DialogViewModel is DefaultDialogViewModel));
        var message = (DefaultDialogViewModel)main.DialogViewModel;
        Assert.Equal(Strings.Dlg_AnalyzerDisconnect, Assert.Single(message.Lines));
        message.SelectCommand.Execute(true);
        Assert.True(WaitFor(() => main.DialogViewModel is null));
    }

    // J16: the field hub picks a site and starts a session (the site is pushed to the analyzer and
    // a test record saved); the analyzer settings are read and saved back.
    [AvaloniaFact]
    public async Task Site_IsRegistered_AndAnalyzerSettingsAreReadAndSaved()
    {
        var locator = FieldLocator("j16.db");
        var site = AddSite(locator.Resolve<TordeniaDbContext>(), "Plant 16");
        Connect(locator);
        var hub = locator.MainViewModel.PmRemoteVm;

        await hub.GotoSiteNavigationAsync();
        var nav = Assert.IsType<SiteNavigationViewModel>(hub.Focus);
        var list = Assert.IsType<SiteSelectionViewModel>(nav.Focus);
        Assert.True(WaitFor(() => list.Sites.Any()));
        list.SelectedSite = list.Sites.Single(s => s.Id == site.Id);
        list.ConfirmCommand.Execute(null);
        Assert.True(WaitFor(() => nav.Focus is SiteSessionSetupViewModel), $"{nav.Focus}");
        var session = (SiteSessionSetupViewModel)nav.Focus;
        session.TechName1 = "Tech 16";
        session.ConfirmCommand.Execute(null);
        Assert.True(WaitFor(() => hub.MasterTestRecord != null));
        Assert.Equal(site.Id, hub.MasterTestRecord.Site.Id);
        Assert.Equal("6618A-SIM", locator.Resolve<TordeniaDbContext>().MasterTestRecords.Single().AnalyzerSerial);

        await hub.GotoSettingsAsync();
        var settings = Assert.IsType<SettingsViewModel>(hub.Focus);
        Assert.Equal(15, settings.DemandTestMeterInterval.Selection.Value);
        settings.DemandTestMeterInterval.SetValue(5);
        settings.ConfirmCommand.Execute(null);
        Assert.True(WaitFor(() => hub.Focus is null));
        Assert.Equal(5, Settings.Default.DemandIntervalTime);
    }
}
