/*
 * PmRemote's field screens beside the tests: calibration verification, the hot screen
 * and the report of a saved field test, opened from the field hub on the emulated PM3302; each
 * screen's view is built as the ViewLocator pairs it, and every field view's markup loads.
 */
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Logging;
using Avalonia.VisualTree;
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Data.Entities.Tests.TransformerTests;
using ObveDex.Model;
using OxyPlot.Annotations;
using OxyPlot.Avalonia;
using Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs;
using Zaldefen.Products.Tordenia.PmRemote.Models;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Sites;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Runners;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Supplemental;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Testing;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Testing.RunSequences;
using Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Views.Main;
using Zaldefen.Products.Tordenia.PmRemote.Views.PowerMaster.Pm3302.Sites;
using static Tests.Field.FieldEnv;

namespace Tests.Field;

public class FieldScreensTests
{
    /// <summary>Binding errors other than a null on the path (a member the view names and the view model lacks).</summary>
    private sealed class BindingErrors : List<string>, ILogSink
    {
        public bool IsEnabled(LogEventLevel level, string area) => area == LogArea.Binding && level >= LogEventLevel.Warning;
        public void Log(LogEventLevel level, string area, object? source, string messageTemplate) => Add(messageTemplate);
        public void Log(LogEventLevel level, string area, object? source, string messageTemplate, params object?[] values)
        {
            if (values.LastOrDefault() is string m && m != "Value is null.") Add(string.Join(" ", values));
        }
    }

    /// <summary>
    /// The view the ViewLocator builds for a view model, shown once in a window with the focused
    /// screens inside built by the locator as App's data template does; gives the views built.
    /// </summary>
    private static List<string> Show(object vm)
    {
        var view = new ViewLocator().Build(vm);
        Assert.IsNotType<TextBlock>(view);
        var (errors, sink) = (new BindingErrors(), Logger.Sink);
        Logger.Sink = errors;
        var window = new Window { Content = view, DataContext = vm, Width = 1280, Height = 900 };
        window.DataTemplates.Add(new ViewLocator());
        window.Show();
        Tests.PmRemote.PmRemoteTestEnv.WaitFor(() => true);
        var views = window.GetVisualDescendants().Select(v => v.GetType()).Where(t => t.Namespace!.StartsWith("Zaldefen.Products")).Select(t => t.Name).ToList();
        window.Close();
        Logger.Sink = sink;
        Assert.Empty(errors);
        return views;
    }

    // The field hub opens calibration verification; the emulated analyzer runs it to its
    // registration result, and Back returns to the hub.
    [AvaloniaFact]
    public void CalibrationVerification_RunsToItsResult()
    {
        var locator = FieldLocator("calver.db");
        Connect(locator);
        var hub = locator.MainViewModel.PmRemoteVm;
        Show(hub);
        hub.GotoCalVerificationCommand.Execute(null);
        var cal = Assert.IsType<CalibrationVerificationViewModel>(hub.Focus);
        Show(cal);
        cal.StartTestCommand.Execute(null);
        Assert.True(WaitFor(() => cal.TestStatus == TestStatus.Complete, 15));
        Assert.True(cal.WhSystem > 0);
        Assert.Contains("MeterTestRegistrationPanel", Show(cal));
        cal.NavigateForwardCommand.Execute(null);
        Assert.True(WaitFor(() => hub.Focus is null, 5));
    }

    // The hot screen opens from the field hub during a session: the probe list shows, and
    // once confirmed the live data screen shows the emulated analyzer's readings, which Save adds
    // to the session's record; Continue stops it and goes back.
    [AvaloniaFact]
    public async Task HotScreen_ShowsProbesAndLiveData_AndSavesThem()
    {
        var locator = FieldLocator("hot.db");
        var ctx = locator.Resolve<TordeniaDbContext>();
        var site = AddSite(ctx, "Plant H");
        Connect(locator);
        var main = locator.MainViewModel;
        var hub = main.PmRemoteVm;
        await StartSession(hub, site);
        hub.GotoHotscreenCommand.Execute(null);
        var runner = Assert.IsType<HotScreenRunner>(main.Focus);
        Assert.True(WaitFor(() => runner.Focus is ProbeConnectViewModel p && p.IsGood, 5));
        Assert.Contains("ProbeConnectView", Show(runner));
        FieldTests.ConfirmProbes(runner);
        // A reading fills MeterData first, then the values worked out from it (W last).
        Assert.True(WaitFor(() => runner.Focus is LiveDataViewModel l && l.W.Phase1 != null, 5));
        var live = (LiveDataViewModel)runner.Focus;
        Assert.True(live.Section1Values.Phase1!.Value.Magnitude > 0 && live.Section2Values.Phase1!.Value.Magnitude > 0);
        Assert.Contains("LiveDataView", Show(runner));
        live.SaveCommand.Execute(null);
        Assert.Equal(hub.MasterTestRecord.Id, Assert.Single(ctx.Set<BasicMeterTest>()).MasterTestRecord.Id);
        live.NavigateForwardCommand.Execute(null);
        Assert.True(WaitFor(() => main.Focus == hub, 5));
    }

    // A field test's Continue returns to the test selection, and the field hub's session
    // summary then opens the record's report with the saved test, as FastReport renders it.
    [AvaloniaFact]
    public async Task SavedFieldTest_ReportOpensFromTheHub()
    {
        var locator = FieldLocator("report.db");
        var site = AddSite(locator.Resolve<TordeniaDbContext>(), "Plant R");
        Connect(locator);
        var hub = locator.MainViewModel.PmRemoteVm;
        await StartSession(hub, site);
        await hub.GotoTestSelection();
        var selection = (Zaldefen.Mvvm.ViewModel.NavigationNode)hub.Focus;
        FieldTests.Command(selection, "DoCtTestCommand").Execute(null);
        FieldTests.RunRatio<CtRatioTestViewModel>(Assert.IsType<CtRatioRunner>(selection.Focus));
        Assert.True(WaitFor(() => selection.Focus is null, 5));

        hub.GotoTestSummaryCommand.Execute(null);
        var report = Assert.IsType<IntegratedSiteTestReportViewerViewModel>(hub.Focus);
        Assert.Single(report.MasterTestRecord.CtRatioTests);
        Assert.True(report.Content.Report!.PixelSize.Width > 0);
        Assert.Contains("FastReportView", Show(report));
        report.NavigateForwardCommand.Execute(null);
        Assert.Null(hub.Focus);
    }

    /// <summary>A mouse click in the middle of the shown button bound to the command, once it is enabled.</summary>
    private static void Press(Window window, ICommand command)
    {
        Button? button = null;
        Assert.True(WaitFor(() => (button = window.GetVisualDescendants().OfType<Button>()
            .FirstOrDefault(b => b.Command == command && b.IsEffectivelyVisible)) is { IsEffectivelyEnabled: true }, 10), $"no enabled button for {command}");
        Tests.PmRemote.PmRemoteTestEnv.Click(window, button!);
    }

    /// <summary>
    /// The default window on the field hub. F is the Field licence's button, so it is run as its command
    /// (the tests run behind the licence check, as FieldEnv starts the program).
    /// </summary>
    private static Window FieldWindow(Zaldefen.Products.Tordenia.PmRemote.ViewModels.MainViewModel main)
    {
        var window = new ExampleWindow { Width = 1280, Height = 900 };
        window.DataTemplates.Add(new ViewLocator());
        window.Styles.Add(new Avalonia.Markup.Xaml.Styling.StyleInclude(new Uri("avares://Tests")) { Source = new Uri("avares://Avalonia.Controls.DataGrid/Themes/Simple.xaml") });   // App's grid theme
        window.Show();
        main.GoToFieldCommand.Execute(null);
        return window;
    }

    // The field hub's own buttons open the analyzer settings (Cancel returns) and calibration verification.
    [AvaloniaFact]
    public void FieldHub_OpensAnalyzerSettings_AndCalibrationVerification()
    {
        var locator = FieldLocator("hub.db");
        Connect(locator);
        var hub = locator.MainViewModel.PmRemoteVm;
        var window = FieldWindow(locator.MainViewModel);
        Press(window, hub.GotoSettingsCommand);
        Assert.True(WaitFor(() => hub.Focus is SettingsViewModel, 5));
        Press(window, ((SettingsViewModel)hub.Focus).CancelCommand);
        Assert.True(WaitFor(() => hub.Focus is null, 5));
        Press(window, hub.GotoCalVerificationCommand);
        Assert.True(WaitFor(() => hub.Focus is CalibrationVerificationViewModel, 5));
        window.Close();
    }

    // In the default window: F → Select Site → a site picked in the list → Select → the
    // session's Continue → Individual Site Test Selection → CT ratio, Start, probes' Continue,
    // then Test Next Phase for B and C; a record is saved for each phase.
    [AvaloniaFact]
    public void FieldButton_SelectedSite_CtRatioOverAllPhases_IsSaved()
    {
        var locator = FieldLocator("f-ct.db");
        var ctx = locator.Resolve<TordeniaDbContext>();
        var site = AddSite(ctx, "Plant F");
        Connect(locator);
        var hub = locator.MainViewModel.PmRemoteVm;
        var window = FieldWindow(locator.MainViewModel);
        Press(window, hub.GotoSelectSiteCommand);
        Assert.True(WaitFor(() => hub.Focus is SiteNavigationViewModel { Focus: SiteSelectionViewModel l } && l.Sites.Any(s => s.Id == site.Id), 5));
        var list = (SiteSelectionViewModel)((SiteNavigationViewModel)hub.Focus).Focus;
        Assert.True(WaitFor(() => window.GetVisualDescendants().OfType<TextBlock>().Any(t => t.Text == "SN-1"), 5));   // the meter serial column
        window.GetVisualDescendants().OfType<DataGrid>().Single(g => g.ItemsSource == list.Sites).SelectedItem = list.Sites.Single(s => s.Id == site.Id);
        Press(window, list.ConfirmCommand);
        Assert.True(WaitFor(() => window.GetVisualDescendants().OfType<SiteSessionSetupView>().Any(), 5));
        var session = window.GetVisualDescendants().OfType<SiteSessionSetupView>().Single();
        session.GetVisualDescendants().OfType<TextBox>().First().Text = "Tech";
        Press(window, ((SiteSessionSetupViewModel)session.DataContext!).ConfirmCommand);
        Assert.True(WaitFor(() => hub.MasterTestRecord?.Site.Id == site.Id && hub.Focus is null, 5));

        Press(window, hub.GotoSiteTestSelectionCommand);
        var selection = Assert.IsAssignableFrom<Zaldefen.Mvvm.ViewModel.NavigationNode>(hub.Focus);
        // Every test of the selection has its button.
        Assert.True(WaitFor(() => selection.GetType().GetProperties().Where(p => p.Name.StartsWith("Do")).All(p => window.GetVisualDescendants()
            .OfType<Button>().Any(b => b.Command == p.GetValue(selection) && b.IsEffectivelyVisible)), 5));
        Press(window, FieldTests.Command(selection, "DoCtTestCommand"));
        var runner = Assert.IsType<CtRatioRunner>(selection.Focus);
        Press(window, runner.RunTestCommand);
        Assert.True(WaitFor(() => runner.Focus is ProbeConnectViewModel p && p.IsGood, 5));
        Press(window, ((ProbeConnectViewModel)runner.Focus).ConfirmCommand);
        Assert.True(WaitFor(() => runner.Focus is CtRatioTestViewModel t && t.PhaseResult1 != null && !t.IsRunning, 5));
        var test = (CtRatioTestViewModel)runner.Focus;
        Press(window, test.TestNextPhaseCommand);
        Assert.True(WaitFor(() => test.PhaseResult2 != null && !test.IsRunning, 5));
        Press(window, test.TestNextPhaseCommand);
        Assert.True(WaitFor(() => test.PhaseResult3 != null && test.TestStatus == TestStatus.Complete, 5));
        Press(window, test.NavigateForwardCommand);
        Assert.True(WaitFor(() => selection.Focus is null, 5));
        window.Close();
        Assert.Equal([PhaseIndex.A, PhaseIndex.B, PhaseIndex.C],
            ctx.Set<CtRatioTestMaster>().Where(t => t.MasterTestRecord.Id == hub.MasterTestRecord.Id).Select(t => t.Phase).OrderBy(p => p));
    }

    // In the default window: the phantom load on the seeded setup, from the test selection's
    // button to its results screen, which shows each point's readings in the panel of the
    // customer-load and overall screens.
    [AvaloniaFact]
    public async Task PhantomLoadResults_ShowEachPointsReadings()
    {
        var locator = FieldLocator("f-pl.db");
        var site = AddSite(locator.Resolve<TordeniaDbContext>(), "Plant P");
        Connect(locator);
        var hub = locator.MainViewModel.PmRemoteVm;
        await StartSession(hub, site);
        AppConverters();
        var window = FieldWindow(locator.MainViewModel);
        Press(window, hub.GotoSiteTestSelectionCommand);
        var selection = Assert.IsAssignableFrom<Zaldefen.Mvvm.ViewModel.NavigationNode>(hub.Focus);
        Press(window, FieldTests.Command(selection, "DoPhantomLoadTestCommand"));
        var phantom = Assert.IsType<PhantomLoadTestRunner>(selection.Focus);
        Assert.True(WaitFor(() => window.GetVisualDescendants().OfType<ComboBox>().Any(c => c.ItemsSource == phantom.PhantomLoadSetups
            && c.GetVisualDescendants().OfType<TextBlock>().Any(t => t.Text == phantom.PhantomLoadSetup.Name)), 5));   // the setup's name
        Press(window, phantom.RunTestCommand);
        FieldTests.Acknowledge(hub);
        Assert.True(WaitFor(() => phantom.Focus is PhantomLoadPulseDetectViewModel m && m.PulseDetected, 5));
        Press(window, ((PhantomLoadPulseDetectViewModel)phantom.Focus).NavigateForwardCommand);
        Assert.True(WaitFor(() => phantom.Focus is PhantomLoadTestViewModel t && t.TestStatus == TestStatus.Complete, 60), $"{phantom.Focus}");
        Assert.DoesNotContain(window.GetVisualDescendants().OfType<TextBlock>(), t => t.Text?.Contains("Cannot find view model") == true);
        Assert.Equal(3, window.GetVisualDescendants().OfType<Zaldefen.Products.Tordenia.PmRemote.Controls.PowerMaster.Pm3302.MeterTestRegistrationPanel>().Count());
        // Each point shows the I²h of its readings.
        Assert.All(window.GetVisualDescendants().OfType<Zaldefen.Products.Tordenia.PmRemote.Controls.PowerMaster.Pm3302.MeterTestRegistrationPanel>(), p => Assert.True(p.I2hsys > 0, $"{p.I2hsys}"));
        window.Close();
    }

    // The CT and PT ratio screens' accuracy parallelograms, whose views set neither switch, draw
    // the default and the custom outline of their accuracy class (the CT screen's default class bound
    // from its view model).
    [AvaloniaFact]
    public void RatioScreens_ParallelogramsShowTheirDefaultOutline()
    {
        var ctx = FieldLocator("gram.db").Resolve<TordeniaDbContext>();
        Avalonia.Application.Current!.Resources["StrFmt"] = new Zaldefen.Avalonia.Converters.StringFormatConverter();   // App's, named by the PT panels
        var ct = new CtRatioTestView { DataContext = new { DefaultAccuracyClass = ctx.CurrentTransformerAccuracyClasses.Find("0.3") } }   // as CtRatioTestViewModel
            .FindControl<CtAccuracyParallellogram>("Graph_AccuracyParallelogram")!;
        var pt = new PtRatioTestView().FindControl<PtAccuracyParallellogram>("Graph_AccuracyParallelogram")!;
        pt.DefaultAccuracyClass = ctx.PotentialTransformerAccuracyClasses.Find("0.3");
        static int Drawn(GraphBase g) => g.FindControl<PlotView>("PlotView")!.Model.Annotations.OfType<PolygonAnnotation>().Count(a => a.Points.Count == 4);
        Assert.Equal((4, 2), (Drawn(ct), Drawn(pt)));
        Assert.True(pt.VerticalAxisMaximum < 1.1, $"{pt.VerticalAxisMaximum}");   // the custom outline at scale 1 is the default's height
    }

    /// <summary>App's converters the field views name as static resources.</summary>
    private static void AppConverters()
    {
        var resources = Avalonia.Application.Current!.Resources;
        resources["StrFmt"] = new Zaldefen.Avalonia.Converters.StringFormatConverter();
        resources["PlSetupLeadLagConverter"] = new Zaldefen.Avalonia.Converters.BooleanConverter { TrueValue = "Ld", FalseValue = "Lag" };
        resources["PlSetupDlvRcvConverter"] = new Zaldefen.Avalonia.Converters.BooleanConverter { TrueValue = "Dlv", FalseValue = "Rcv" };
    }

    // Every field view's markup loads (App's converters the views name as static resources given).
    [AvaloniaFact]
    public void FieldViews_LoadTheirMarkup()
    {
        AppConverters();
        var views = typeof(ViewLocator).Assembly.GetTypes()
            .Where(t => t.Namespace?.Contains(".Views.PowerMaster") == true && typeof(Control).IsAssignableFrom(t) && !t.IsAbstract);
        Assert.All(views, t => { try { Activator.CreateInstance(t); } catch (System.Reflection.TargetInvocationException e) { throw e.InnerException!; } });
    }
}
