using System.Reflection;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.LogicalTree;
using ObveDex.Data.EfCore;
using ObveDex.Data.Services;
using Stubs.LicenseServer;
using Tordenia.Data.Sqlite;
using Zaldefen.Products.Tordenia.PmRemote;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services.License;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Help;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Main;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Misc;
using Zaldefen.Products.Tordenia.PmRemote.Views.Main;
using static Tests.PmRemote.PmRemoteTestEnv;

namespace Tests.PmRemote;

public class PmRemoteTests
{
    // The default provider is the SQLite factory; its connection test creates and migrates the
    // database file, and the shared context opens it.
    [AvaloniaFact]
    public void Start_CreatesAndOpensTheSqliteDatabase()
    {
        var db = TempFile("start.db");
        var locator = Locator(db);

        var factory = Assert.IsType<SqliteDbProviderFactory>(locator.Resolve<IDbProivderFactory>());
        Assert.Equal(IDbProivderFactory.DbConnectionStatus.Success, factory.TestConnection());
        Assert.True(File.Exists(db));
        Assert.Empty(locator.Resolve<TordeniaDbContext>().MasterTestRecords);
    }

    // The connection test's failure branch: a database path that can't be opened gives the status App answers with
    // the OK/Quit prompt and the connection settings.
    [AvaloniaFact]
    public void Start_ReportsADatabaseThatCannotBeOpened()
    {
        var locator = Locator(Path.Combine(TempFile("missing"), "start.db"));

        Assert.Equal(IDbProivderFactory.DbConnectionStatus.Failure, locator.Resolve<IDbProivderFactory>().TestConnection());
    }

    // With HOME at an empty folder, the start (Program.Main's first step) makes the folders the
    // program reads, so the default database goes under that home's Documents folder (and the
    // folder the report PDF save dialogs open on is there).
    [AvaloniaFact]
    public void Start_WithAnEmptyHome_PutsTheDatabaseUnderItsDocuments()
    {
        var (home, oldHome) = (Directory.CreateDirectory(TempFile("home")).FullName, Environment.GetEnvironmentVariable("HOME"));
        Environment.SetEnvironmentVariable("HOME", home);
        try
        {
            typeof(App).Assembly.GetType("Zaldefen.Products.Tordenia.PmRemote.Program")!
                .GetMethod("CreateUserFolders", BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, null);
            Assert.Equal(IDbProivderFactory.DbConnectionStatus.Success, Locator("").Resolve<IDbProivderFactory>().TestConnection());
            Assert.True(File.Exists(Path.Combine(home, "Documents", "JalviriaDatabase.db")));
            Assert.True(Directory.Exists(Path.Combine(home, "Documents", "Jalviria")));   // where the report PDF dialogs open
        }
        finally
        {
            Environment.SetEnvironmentVariable("HOME", oldHome);
        }
    }

    // The old-style main window (IsOldStyle) keeps the default window's licence gates:
    // without a Field licence its analyzer items are disabled and its home is not the field screen,
    // without Admin the load box is hidden.
    [AvaloniaFact]
    public void OldStyleMenu_WithoutAFieldLicence_DisablesTheFieldItems()
    {
        Settings.Default.IsOldStyle = true;
        var locator = Locator(TempFile("oldstyle.db"));
        PrmLicenseService.InitLicenseType();   // before the main view model, as App starts
        var main = locator.MainViewModel;
        var window = new MainApplicationMenu();
        window.Show();
        var items = window.GetLogicalDescendants().OfType<MenuItem>().ToList();
        MenuItem Item(object command) => items.Single(i => i.Command == command);

        Assert.All(new object[] { main.AnalyzerStatus.ConnectAnalyzerCommand, main.AnalyzerStatus.ViewHotscreenCommand,
            main.PmRemoteControl.GotoCalVerificationCommand, main.SyncLegacyAnalyzerDbCommand,
            main.SyncFromLegacyAnalyzerDbCommand, main.SyncToLegacyAnalyzerDbCommand }, c => Assert.False(Item(c).IsEnabled));
        Assert.True(Item(main.AnalyzerStatus.DisconnectAnalyzerCommand).IsEnabled);
        Assert.False(((MenuItem)Item(main.ShowLoadboxUpdateScreenCommand).Parent!).IsVisible);
        Assert.NotSame(main.PmRemoteControl, main.Focus);   // nor is the field screen its home
        window.Close();
        Settings.Default.IsOldStyle = false;
    }

    // The shell starts on the home menu; Options takes the screen and gives it back; About
    // opens as the dialog over the main window and closes.
    [AvaloniaFact]
    public void Shell_NavigatesToOptionsAndBack_AndShowsAbout()
    {
        var locator = Locator(TempFile("shell.db"));
        PrmLicenseService.InitLicenseType();
        var main = locator.MainViewModel;
        Assert.IsType<HomeMenuViewModel>(main.Focus);

        main.ShowGeneralOptionsCommand.Execute(null);
        var options = Assert.IsType<ApplicationSettingsViewModel>(main.Focus);
        options.CancelCommand.Execute(null);
        Assert.IsType<HomeMenuViewModel>(main.Focus);

        main.ShowAboutDialogCommand.Execute(null);
        Assert.True(WaitFor(() => main.DialogViewModel is AboutViewModel));
        ((AboutViewModel)main.DialogViewModel).CloseCommand.Execute(null);
        Assert.True(WaitFor(() => main.DialogViewModel is null));
    }

    // The registered (dummy) provider grants Basic, Premium, Enterprise and Lab; activation
    // with it needs no server; deactivation asks the licence server, which refuses.
    [AvaloniaFact]
    public async Task Licence_ActivatesLocally_AndTheServerRefusesDeactivation()
    {
        Locator(TempFile("licence.db"));
        PrmLicenseService.InitLicenseType();
        Assert.True(PrmLicenseService.IsBasic && PrmLicenseService.IsLab);
        Assert.False(PrmLicenseService.IsField || PrmLicenseService.IsAdmin);

        Assert.True((await PrmLicenseService.ActivateLicense("1")).RequestSuccess);

        using var server = new LicenseServer(FreePort());
        server.Start();
        Settings.Default.LicenseServer_Url = server.Prefix;
        var answer = await PrmLicenseService.DeactivateLicense("DUMMY-Basic");
        Assert.False(answer.RequestSuccess);
        Assert.Contains("DUMMY-Basic", answer.Message);
    }

    // A real provider's path: the HTTP handler's activation request is refused by the server.
    [AvaloniaFact]
    public async Task LicenceHandler_ActivationIsRefusedByTheServer()
    {
        using var server = new LicenseServer(FreePort());
        server.Start();
        Settings.Default.LicenseServer_Url = server.Prefix;

        var answer = await new HttpTordeniaLicenseHandler().RequestActivation(new() { Key = "ABCD-1234" });

        Assert.False(answer.RequestSuccess);
        Assert.Null(answer.ByteCode);
        Assert.Contains("ABCD-1234", answer.Message);
    }

    // The Options screen saves to the user settings file; a reload (next start) shows the
    // saved values.
    [AvaloniaFact]
    public void Options_SaveToTheSettingsFile_AndLoadBack()
    {
        var options = new ApplicationSettingsViewModel();
        options.HomeScreenLabel = "Substation 7";
        options.GraphicColorPhaseA.Selection = options.GraphicColorPhaseA[3];
        options.LabTestTimeoutInSeconds = 75;
        options.SaveCommand.Execute(null);

        Settings.Default.Reload();
        var reopened = new ApplicationSettingsViewModel();
        Assert.Equal("Substation 7", reopened.HomeScreenLabel);
        Assert.Equal(options.GraphicColorPhaseA[3], reopened.GraphicColorPhaseA.Selection);
        Assert.Equal(75, reopened.LabTestTimeoutInSeconds);
        Assert.Contains("Substation 7", File.ReadAllText(Directory.GetFiles(Root, "user.config", SearchOption.AllDirectories).Single()));
        Settings.Default.Reset();
    }
}
