/*
 * Field tests on the emulated PM3302, from the field hub's integrated site test: the demand interval test
 * and the whole integrated site test (customer load, CT and PT ratio, phantom load on a seeded
 * setup) run to their results, are saved with the session's record, and their reports open.
 */
using Avalonia.Headless.XUnit;
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Data.Entities.Tests.TransformerTests;
using Zaldefen.Products.Tordenia.PmRemote.Models;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Runners;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Supplemental;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Testing;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Testing.RunSequences;
using static Tests.Field.FieldEnv;
using static Tests.Field.FieldTests;
using static Tests.PmRemote.PmRemoteTestEnv;
using IntegratedSiteTestReportViewerViewModel = Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports.IntegratedSiteTestReportViewerViewModel;

namespace Tests.Field;

public class DemandAndSiteTests
{
    // The integrated site test with the demand box ticked runs the demand register test
    // (4 intervals on the emulation) to its result, saves the interval group, and ends on the
    // summary report.
    [AvaloniaFact]
    public async Task DemandInterval_RunsFromTheHub_IsSaved_AndItsReportOpens()
    {
        var (hub, ctx, ist) = await OpenSiteTest("demand.db");
        var setup = (IntegratedSiteTestSetupViewModel)ist.Focus;
        setup.DoDemandTest = true;
        setup.DoCtRatioTest = false;
        setup.ConfirmCommand.Execute(null);

        var demand = MeterScreens<CustomerDemandTestRunner>(ist);
        Assert.True(WaitFor(() => demand.Focus is DemandRegisterViewModel d && d.TestStatus == TestStatus.Complete, 30), $"{demand.Focus}");
        var result = (DemandRegisterViewModel)demand.Focus;
        Assert.Equal(4, result.IntervalData.Count());
        Assert.True(WaitFor(() => ctx.Set<CustomerDemandIntervalTestGroup>().Any()));
        var group = Assert.Single(ctx.Set<CustomerDemandIntervalTestGroup>());
        Assert.Equal(4, group.Tests.Count());
        result.NavigateForwardCommand.Execute(null);
        OpensSummary(hub, ist);

        // The test data screen opens the saved record: the demand group has its own report.
        var records = Locator().ResolveViewModel<TestRecordSelectionViewModel>();
        records.LoadMasterTestRecord(ctx.MasterTestRecords.Find(hub.MasterTestRecord.Id));
        var report = Assert.Single(records.Reports.OfType<FastReportViewModel>(), r => r.TestTypeString == "Demand Test");
        Assert.True(report.Report!.PixelSize.Width > 0);
    }

    // Retest on the demand screen runs the intervals again and shows each of them.
    [AvaloniaFact]
    public async Task DemandInterval_Retest_ShowsItsIntervalsAgain()
    {
        var (_, ctx, ist) = await OpenSiteTest("demand-redo.db");
        var setup = (IntegratedSiteTestSetupViewModel)ist.Focus;
        setup.DoDemandTest = true;
        setup.DoCtRatioTest = false;
        setup.ConfirmCommand.Execute(null);

        var demand = MeterScreens<CustomerDemandTestRunner>(ist);
        Assert.True(WaitFor(() => demand.Focus is DemandRegisterViewModel d && d.TestStatus == TestStatus.Complete, 30), $"{demand.Focus}");
        Assert.True(WaitFor(() => ctx.Set<CustomerDemandIntervalTestGroup>().Count() == 1));
        var result = (DemandRegisterViewModel)demand.Focus;
        result.RedoTestCommand.Execute(null);
        Assert.True(WaitFor(() => ctx.Set<CustomerDemandIntervalTestGroup>().Count() == 2, 30));
        Assert.Equal(4, result.IntervalData.Count());
    }

    // The integrated site test from the hub runs customer load, CT ratio, PT ratio and a
    // phantom load on the site's seeded setup (no edits), each saved, then its report opens.
    [AvaloniaFact]
    public async Task IntegratedSiteTest_RunsItsTests_IsSaved_AndItsReportOpens()
    {
        var (hub, ctx, ist) = await OpenSiteTest("ist.db");
        var setup = (IntegratedSiteTestSetupViewModel)ist.Focus;
        setup.DoPtRatioTest = setup.DoPhantomLoadTest = true;
        Assert.NotNull(setup.PhantomLoadSetups.Selection);
        setup.ConfirmCommand.Execute(null);

        var load = MeterScreens<CustomerLoadTestRunner>(ist);
        Assert.True(WaitFor(() => load.Focus is CustomerLoadTestViewModel t && t.TestStatus == TestStatus.Complete, 15), $"{load.Focus}");
        ((CustomerLoadTestViewModel)load.Focus).NavigateForwardCommand.Execute(null);
        Ratio<CtRatioRunner, CtRatioTestViewModel>(ist);
        Ratio<PtRatioRunner, PtRatioTestViewModel>(ist);

        Assert.True(WaitFor(() => ist.Focus is PhantomLoadTestRunner));
        // The seeded points' energy mode (SampledRms) registers Wh, so each point ends.
        RunPhantomLoad(hub, (PhantomLoadTestRunner)ist.Focus, 40);

        Assert.Single(ctx.Set<CustomerLoadTest>());
        Assert.Single(ctx.Set<CtRatioTestMaster>());
        Assert.Single(ctx.Set<PtRatioTestMaster>());
        Assert.All(Assert.Single(ctx.Set<PhantomLoadTestGroup>()).Tests, t => Assert.True(double.IsFinite(t.PercentRegistration)));
        OpensSummary(hub, ist);
    }

    private static ResourceLocator Locator() => (ResourceLocator)Avalonia.Application.Current!.Resources["ResourceLocator"]!;

    /// <summary>A session on a new site, then the hub's integrated site test opens on its setup screen.</summary>
    private static async Task<(PowerMasterRemoteViewModel, TordeniaDbContext, IntegratedSiteTestViewModel)> OpenSiteTest(string db)
    {
        var locator = FieldLocator(db);
        var ctx = locator.Resolve<TordeniaDbContext>();
        var site = AddSite(ctx, "Plant " + db);
        Connect(locator);
        var hub = locator.MainViewModel.PmRemoteVm;
        await StartSession(hub, site);
        Assert.True(hub.GotoIntegratedSiteTestCommand.CanExecute(null));
        hub.GotoIntegratedSiteTestCommand.Execute(null);
        Assert.True(WaitFor(() => hub.Focus is IntegratedSiteTestViewModel i && i.Focus is IntegratedSiteTestSetupViewModel));
        return (hub, ctx, (IntegratedSiteTestViewModel)hub.Focus);
    }

    /// <summary>A meter test runner the site test started: probes, pretest vectors, a meter pulse.</summary>
    private static T MeterScreens<T>(IntegratedSiteTestViewModel ist) where T : TestRunnerViewModel
    {
        Assert.True(WaitFor(() => ist.Focus is T), $"{ist.Focus}");
        var runner = (T)ist.Focus;
        ConfirmProbes(runner);
        Assert.True(WaitFor(() => runner.Focus is PretestVectorViewModel p && p.RmsValues.V1.Magnitude > 0));
        ((PretestVectorViewModel)runner.Focus).NavigateForwardCommand.Execute(null);
        Assert.True(WaitFor(() => runner.Focus is MeterPulseDetectViewModel m && m.PulseDetected));
        ((MeterPulseDetectViewModel)runner.Focus).NavigateForwardCommand.Execute(null);
        return runner;
    }

    private static void Ratio<R, T>(IntegratedSiteTestViewModel ist) where R : TestRunnerViewModel where T : TestBaseViewModel
    {
        Assert.True(WaitFor(() => ist.Focus is R), $"{ist.Focus}");
        var runner = (R)ist.Focus;
        ConfirmProbes(runner);
        Assert.True(WaitFor(() => runner.Focus is T t && t.TestStatus == TestStatus.Complete));
        ((T)runner.Focus).NavigateForwardCommand.Execute(null);
    }

    /// <summary>The site test ends on the record's report; Continue returns to the hub.</summary>
    private static void OpensSummary(PowerMasterRemoteViewModel hub, IntegratedSiteTestViewModel ist)
    {
        Assert.True(WaitFor(() => ist.Focus is IntegratedSiteTestReportViewerViewModel), $"{ist.Focus}");
        var report = (IntegratedSiteTestReportViewerViewModel)ist.Focus;
        Assert.NotNull(report.Content.Report);
        Assert.Equal(hub.MasterTestRecord.Id, report.MasterTestRecord.Id);
        report.NavigateForwardCommand.Execute(null);
        Assert.True(WaitFor(() => hub.Focus is null));
    }
}
