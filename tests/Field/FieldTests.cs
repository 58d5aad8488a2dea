using Avalonia.Headless.XUnit;
using System.Windows.Input;
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Data.Entities.Tests.TransformerTests;
using ObveDex.Model;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Setups;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster;
using NavigationNode = Zaldefen.Mvvm.ViewModel.NavigationNode;
using Zaldefen.Products.Tordenia.PmRemote.Models;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302.Tests;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Runners;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Supplemental;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Testing;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Testing.RunSequences;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Sites;
using static Tests.Field.FieldEnv;
using static Tests.PmRemote.PmRemoteTestEnv;

namespace Tests.Field;

public class FieldTests
{
    // The status bar connects to the emulated PM3302, shows its serial number and polls the
    // battery; disconnect drops it.
    [AvaloniaFact]
    public void Analyzer_Connects_ShowsStatusAndBattery_AndDisconnects()
    {
        var locator = FieldLocator("analyzer-status.db");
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

    // The field hub picks a site and starts a session (the site is pushed to the analyzer and
    // a test record saved); the analyzer settings are read and saved back.
    [AvaloniaFact]
    public async Task Site_IsRegistered_AndAnalyzerSettingsAreReadAndSaved()
    {
        var locator = FieldLocator("site-session.db");
        var site = AddSite(locator.Resolve<TordeniaDbContext>(), "Plant 16");
        Connect(locator);
        var hub = locator.MainViewModel.PmRemoteVm;

        await StartSession(hub, site);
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

    // From the individual test selection, each field test runs on the emulated analyzer to
    // its result screen and is saved with the session's record.
    [AvaloniaFact]
    public async Task IndividualTests_RunToTheirResults_AndAreSaved()
    {
        var locator = FieldLocator("individual-tests.db");
        var ctx = locator.Resolve<TordeniaDbContext>();
        var site = AddSite(ctx, "Plant 17");
        Connect(locator);
        var hub = locator.MainViewModel.PmRemoteVm;
        await StartSession(hub, site);
        await hub.GotoTestSelection();
        var selection = (NavigationNode)hub.Focus;

        // CT and PT ratio: probes found, then the ratio screen runs all phases at once.
        Command(selection, "DoCtTestCommand").Execute(null);
        RunRatio<CtRatioTestViewModel>(Assert.IsType<CtRatioRunner>(selection.Focus));
        Assert.Single(ctx.Set<CtRatioTestMaster>());
        Command(selection, "DoPtRatioTestCommand").Execute(null);
        RunRatio<PtRatioTestViewModel>(Assert.IsType<PtRatioRunner>(selection.Focus));
        Assert.Single(ctx.Set<PtRatioTestMaster>());

        // CT and PT burden, phase by phase: the operator is asked to move the probe before each one.
        Command(selection, "DoCtBurdenTestCommand").Execute(null);
        RunBurden<CtBurdenMeasureViewModel>(hub, Assert.IsType<CtBurdenMeasureRunner>(selection.Focus));
        Assert.Single(ctx.Set<CtBurdenMeasure>());
        Command(selection, "DoPtBurdenMeasureCommand").Execute(null);
        RunBurden<PtBurdenMeasureViewModel>(hub, Assert.IsType<PtBurdenMeasureRunner>(selection.Focus));
        Assert.Single(ctx.Set<PtBurdenMeasure>());

        // Customer load: probes, pretest vectors, a meter pulse, then the timed test.
        Command(selection, "DoCustomerLoadTestCommand").Execute(null);
        var load = Assert.IsType<CustomerLoadTestRunner>(selection.Focus);
        load.DoDemandTest = false; // the setup screen's demand box: one interval, four pulses
        load.EnergyTestMode = EnergyMode.Metrology; // the setup screen's Test Mode
        load.RunTestCommand.Execute(null);
        ConfirmProbes(load);
        Assert.True(WaitFor(() => load.Focus is PretestVectorViewModel p && p.RmsValues.V1.Magnitude > 0));
        ((PretestVectorViewModel)load.Focus).NavigateForwardCommand.Execute(null);
        Assert.True(WaitFor(() => load.Focus is MeterPulseDetectViewModel m && m.PulseDetected));
        ((MeterPulseDetectViewModel)load.Focus).NavigateForwardCommand.Execute(null);
        Assert.True(WaitFor(() => load.Focus is CustomerLoadTestViewModel t && t.TestStatus == TestStatus.Complete, 15), $"{load.Focus}");
        var saved = Assert.Single(ctx.Set<CustomerLoadTest>());
        Assert.Equal((EnergyMode.Metrology, true), (saved.EnergyMode, saved.PercentRegistration > 0));
        ((CustomerLoadTestViewModel)load.Focus).NavigateForwardCommand.Execute(null);

        // Overall: probes and a meter pulse (no pretest vectors), then the timed test.
        Command(selection, "DoOverallTestCommand").Execute(null);
        var overall = Assert.IsType<OverallTestRunner>(selection.Focus);
        overall.RunTestCommand.Execute(null);
        ConfirmProbes(overall);
        Assert.True(WaitFor(() => overall.Focus is MeterPulseDetectViewModel m && m.PulseDetected));
        ((MeterPulseDetectViewModel)overall.Focus).NavigateForwardCommand.Execute(null);
        Assert.True(WaitFor(() => overall.Focus is OverallTestViewModel t && t.TestStatus == TestStatus.Complete, 15), $"{overall.Focus}");
        Assert.Single(ctx.Set<OverallTest>());
        ((OverallTestViewModel)overall.Focus).NavigateForwardCommand.Execute(null);

        // Phantom load: the load box is started for the chosen setup, a pulse seen, then each
        // point of the setup is run.
        Command(selection, "DoPhantomLoadTestCommand").Execute(null);
        var phantom = Assert.IsType<PhantomLoadTestRunner>(selection.Focus);
        phantom.RunTestCommand.Execute(null);
        RunPhantomLoad(hub, phantom, 60);
        Assert.Single(ctx.Set<PhantomLoadTestGroup>());
    }

    // A phantom-load setup made in the phantom-load editor with a Reactive point, picked on the
    // phantom load's setup screen, runs to its saved row.
    [AvaloniaFact]
    public async Task PhantomLoad_OnAReactivePoint_RunsToItsSavedRows()
    {
        var locator = FieldLocator("pl-var.db");
        var ctx = locator.Resolve<TordeniaDbContext>();
        var site = AddSite(ctx, "Plant V");
        var setups = locator.Resolve<PhantomLoadSetupManager>();
        setups.CreateItemCommand.Execute(null);
        var editor = Assert.IsType<PhantomLoadSetupEditor>(setups.Focus);
        editor.Name = "Reactive";
        (editor.SubTests[0].Label, editor.SubTests[0].EnergyMode.Selection) = ("Q", EnergyMode.Reactive);
        await Tests.DataScreens.DataScreensTests.Confirm(locator.MainViewModel, editor);
        Connect(locator);
        var hub = locator.MainViewModel.PmRemoteVm;
        await StartSession(hub, site);
        await hub.GotoTestSelection();
        var selection = (NavigationNode)hub.Focus;
        Command(selection, "DoPhantomLoadTestCommand").Execute(null);
        var phantom = Assert.IsType<PhantomLoadTestRunner>(selection.Focus);
        phantom.PhantomLoadSetup = phantom.PhantomLoadSetups.Single(s => s.Name == "Reactive");
        phantom.RunTestCommand.Execute(null);
        RunPhantomLoad(hub, phantom, 20);
        Assert.Equal(EnergyMode.Reactive, Assert.Single(Assert.Single(ctx.Set<PhantomLoadTestGroup>()).Tests).EnergyMode);
    }

    // A CT or PT ratio result that went over the analyzer's current limit is shown with the
    // current-limit message, not the burden cool-down one.
    [Fact]
    public void RatioResult_OverTheCurrentLimit_ShowsTheCurrentLimitMessage()
    {
        var code = Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302.I3302TransformerTestProvider.TransformerTestResult.ExceedsAmperage;
        Assert.Equal(Strings.ErrStr_Trans_MaxAmp, Assert.Single(Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302.TransformerTestErrorExtensions.GetLocalizedErrors(code)));
    }

    /// <summary>A started phantom load: the load box's message acknowledged, a pulse seen, then every point run to its end.</summary>
    internal static void RunPhantomLoad(PowerMasterRemoteViewModel hub, PhantomLoadTestRunner phantom, int seconds)
    {
        Acknowledge(hub);
        Assert.True(WaitFor(() => phantom.Focus is PhantomLoadPulseDetectViewModel m && m.PulseDetected));
        ((PhantomLoadPulseDetectViewModel)phantom.Focus).NavigateForwardCommand.Execute(null);
        Assert.True(WaitFor(() => phantom.Focus is PhantomLoadTestViewModel t && t.TestStatus == TestStatus.Complete, seconds), $"{phantom.Focus}");
        ((PhantomLoadTestViewModel)phantom.Focus).NavigateForwardCommand.Execute(null);
    }

    /// <summary>A started burden runner: setup confirmed, then each phase measured (the probe move acknowledged) to the last.</summary>
    internal static void RunBurden<T>(PowerMasterRemoteViewModel hub, TestRunnerViewModel runner) where T : TransformerTestViewModel<TransformerBurdenMeasureResult>
    {
        Assert.True(WaitFor(() => runner.Focus is BurdenMeasureSetupViewModel));
        ((BurdenMeasureSetupViewModel)runner.Focus).ConfirmCommand.Execute(null);
        Assert.True(WaitFor(() => runner.Focus is T));
        var test = (T)runner.Focus;
        while (test.TestStatus != TestStatus.Complete)
        {
            Assert.True(WaitFor(() => test.TestNextPhaseCommand.CanExecute(null)));
            test.TestNextPhaseCommand.Execute(null);
            Acknowledge(hub);
            Assert.True(WaitFor(() => test.TestStatus != TestStatus.InProgress));
        }
        Assert.NotNull(test.PhaseResult3);
        test.NavigateForwardCommand.Execute(null);
    }

    internal static void ConfirmProbes(TestRunnerViewModel runner)
    {
        Assert.True(WaitFor(() => runner.Focus is ProbeConnectViewModel p && p.IsGood));
        ((ProbeConnectViewModel)runner.Focus).ConfirmCommand.Execute(null);
    }

    internal static void Acknowledge(PowerMasterRemoteViewModel hub)
    {
        var main = ((ResourceLocator)Avalonia.Application.Current!.Resources["ResourceLocator"]!).MainViewModel;
        Assert.True(WaitFor(() => main.DialogViewModel is DefaultDialogViewModel));
        ((DefaultDialogViewModel)main.DialogViewModel).SelectCommand.Execute(true);
    }

    internal static void RunRatio<T>(TestRunnerViewModel runner) where T : TestBaseViewModel
    {
        runner.RunTestCommand.Execute(null);
        ConfirmProbes(runner);
        Assert.True(WaitFor(() => runner.Focus is T t && t.TestStatus == TestStatus.Complete));
        ((T)runner.Focus).NavigateForwardCommand.Execute(null);
    }

    internal static ICommand Command(object vm, string name) => (ICommand)vm.GetType().GetProperty(name)!.GetValue(vm)!;
}
