using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Headless;
using Avalonia.Markup.Xaml.Styling;
using Avalonia.Themes.Simple;

[assembly: AvaloniaTestApplication(typeof(Tests.Ui.TestApp))]
// The UI tests share one UI thread and the application's "ResourceLocator" resource: an async test
// waiting there would let another test's locator in, so the test classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests.Ui;

/// <summary>
/// The headless application every [AvaloniaFact] runs in: a plain Application with the Simple theme
/// (it defines the old default-theme keys the views use) and Zaldefen.Avalonia's styles. A desktop
/// lifetime, never started, holds the MainWindow a test sets (dialogs open over it).
/// </summary>
public class TestApp : Application
{
    public static AppBuilder BuildAvaloniaApp() =>
        AppBuilder.Configure<TestApp>().UseSkia().UseHeadless(new AvaloniaHeadlessPlatformOptions { UseHeadlessDrawing = false });

    public override void RegisterServices()
    {
        // Avalonia takes a lifetime only before its services are registered.
        ApplicationLifetime ??= new ClassicDesktopStyleApplicationLifetime { ShutdownMode = ShutdownMode.OnExplicitShutdown };
        base.RegisterServices();
    }

    public override void Initialize()
    {
        Styles.Add(new SimpleTheme());
        Styles.Add(new StyleInclude(new Uri("avares://Tests")) { Source = new Uri("avares://Zaldefen.Avalonia/Styles.axaml") });
    }
}
