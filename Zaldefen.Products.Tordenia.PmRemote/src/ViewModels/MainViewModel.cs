/*
 * Acts as the main window's shell. It holds one long-lived analyzer remote view model and one
 * analyzer status view model, and moves other screen view models into focus through the base
 * class's SetFocus. Most commands resolve a screen from the resource locator, subscribe to its
 * release, cancel or confirm events, and give it focus. The shared handlers return home only if
 * the sender still holds focus, so an event from a screen that has already been replaced does not
 * move focus. Database and analyzer-sync commands wrap their service calls in progress and message
 * dialogs and report failures as messages. Methods tagged with the test code attribute are found
 * by reflection and turned into menu items.
 */
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Input;

using Avalonia.Controls;
using Microsoft.EntityFrameworkCore;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;

using Tordenia.Drawing.Services;
using Tordenia.Products.LoadBox;

using Zaldefen.Avalonia.Util;
using Zaldefen.Common.Net.Discovery;
using Zaldefen.Common.Net.SimpleIpc;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Data.Integrity;
using ObveDex.Data.MsSql;
using ObveDex.Data.MsSql.Management;
using ObveDex.Data.MsSql.Services;
using ObveDex.Products.LoadBox.Pm335V;
using Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs;
using Zaldefen.Products.Tordenia.PmRemote.Extensions;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data.Import;
using Zaldefen.Products.Tordenia.PmRemote.Services.FastReport;
using Zaldefen.Products.Tordenia.PmRemote.Services.License;
using Zaldefen.Products.Tordenia.PmRemote.Services.Messaging.Database;
using Zaldefen.Products.Tordenia.PmRemote.Services.Sounds;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Admin;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Comission.Legacy;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Analysis;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Config;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Export;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Import;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Integrity;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Transfer;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Help;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Lab;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.LoadBox;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Main;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Misc;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Testing.RunSequences;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.WFG;

using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels;

/// <summary>
/// A view model for the program's main window.
/// </summary>
public class MainViewModel : NavigableViewModel
{
    #region Fields

    /// <summary>
    /// Taken from the resource locator in the constructor; every message, error, progress indicator
    /// and modal dialog in this class goes through it.
    /// </summary>
    private readonly IDialogService dialogService;

    /// <summary>
    /// Kept so screens can be resolved when their command runs rather than at construction.
    /// </summary>
    private readonly ResourceLocator resourceLocator;

    /// <summary>
    /// Backing field for TestCodeButtonString; the constructor sets it to an empty string, so the
    /// property never starts as null.
    /// </summary>
    private string _testCodeBtnStr;

    /// <summary>
    /// Backing field for DialogViewModel; it can hold any object, because the view decides how to
    /// present it.
    /// </summary>
    private object dialogViewModel;

    #endregion Fields

    #region Properties

    #region Commands

    /// <summary>
    /// Follows whatever screen currently has focus. If the focus is null or is not a ViewModelBase,
    /// the result is true; otherwise the focused screen decides. GoHome and ShowGeneralOptions read
    /// this before moving away.
    /// </summary>
    public override bool CanBeClosedExternally
    {
        get
        {
            var focused = base.Focus as ViewModelBase;
            return focused is null || focused.CanBeClosedExternally;
        }
        // Assignments are discarded, so the value can only come from the focused screen.
        set { }
    }

    public ICommand ImportXMLDatabaseFile { get; }

    //admin commands
    public ICommand Lab_GoToCalibrationVerificationCommand { get; }
    public ICommand Admin_ComissionLegacyAnalyzerCommand { get; }

    public ICommand ExportEntireDatabaseCommand { get; }

    public ICommand ShowLoadboxDriveScreenCommand { get; }

    public ICommand ExportDatabaseAsSDFCommand { get; }

    public ICommand ShowAdminFunctionSelectionCommand { get; }

    public ICommand ShowLicenseActivationUICommand { get; }

    public ICommand ShowDatabaseSectionCommand { get; }

    public ICommand GoHomeCommand { get; }

    public ICommand GoToFieldCommand { get; }

    public ICommand GoDashboardCommand { get; }

    public ICommand BackupDatabaseCommand { get; }

    public ICommand RestoreDatabaseCommand { get; }

    public ICommand ShowAboutDialogCommand { get; }

    public ICommand ManageComponents { get; }

    public ICommand ExportTestDataCommand { get; }

    public ICommand ImportLegacyDbCommand { get; }

    public ICommand ViewTestDataCommand { get; }

    public ICommand ShowGeneralOptionsCommand { get; }

    public ICommand ShowDbOptionsCommand { get; }

    public ICommand ShowVerificationScreen { get; }

    public ICommand ShowDbMergeCommand { get; }

    public ICommand ShowDbImportFromFileCommand { get; }

    public ICommand ShowLoadboxUpdateScreenCommand { get; }

    public ICommand DeleteDatabaseCommand { get; }

    //powermaster commands
    public ICommand AdminRestartCommand { get; }

    public ICommand AdminMta15zControlCommand { get; }

    public ICommand AdminUpdate335VCommand { get; }

    public ICommand AdminLoginCommand { get; }

    public ICommand AdminLogoutCommand { get; }

    public ICommand AdminVerifyDatabaseCommand { get; }

    public ICommand AdminGenerateIdealSchemaCommand { get; }

    /// <summary>
    /// Command to generate license keys.
    /// </summary>
    public ICommand GenerateLicenseKeyCommand { get; }

    public ICommand ViewLabDriveScreenCommand { get; }

    public ICommand ViewLabAutoTestScreenCommand { get; }

    public ICommand SyncLegacyAnalyzerDbCommand { get; }

    public ICommand SyncFromLegacyAnalyzerDbCommand { get; }

    public ICommand SyncToLegacyAnalyzerDbCommand { get; }

    public ICommand RunTestCodeCommand { get; }

    /// <summary>
    /// Gates the install integrity check and the licence prompt at the end of the constructor; when
    /// it is false, neither runs.
    /// </summary>
    private bool RunIntegrityCheck
    {
        get; set;
    }

    /// <summary>
    /// Filled once during construction by InitializeTestCodeText, with one item per public method
    /// that carries the test code attribute.
    /// </summary>
    public ObservableCollection<MenuItem> TestCodeMenuItems { get; }

    // ReSharper disable 0108
    public string TestCodeButtonString
    {
        get => _testCodeBtnStr;
        set => SetProperty(ref _testCodeBtnStr, value);
    }

    // ReSharper restore 0108

    /// <summary>
    /// Sound manager
    /// </summary>
    public ISoundManager SoundManager
    {
        get; set;
    }

    /// <summary>
    /// Acts as an overlay that sits on top of the analyzer status bar.
    /// Will always be the viewmodel of dialogs needing a message to
    /// get fully pushed to the user.
    /// </summary>
    public object DialogViewModel
    {
        // ReSharper restore MemberCanBePrivate.Global
        get => dialogViewModel;
        set
        {
            // SetProperty returns true only when the reference actually changed, so assigning the
            // same object raises no notifications at all.
            if (SetProperty(ref dialogViewModel, value))
            {
                // After a change, a second notification for the same property is raised about 100
                // ms later from a thread-pool thread. Bound views therefore receive two
                // notifications per change.
                Task.Run(() =>
                {
                    Thread.Sleep(100);
                    OnPropertyChanged(nameof(DialogViewModel));
                });
            }
        }
    }

    #endregion Commands

    /// <summary>
    /// Represents this assembly.
    /// </summary>
    public AssemblyName Software
    {
        get;
    }

    public AnalyzerStatusViewModel AnalyzerStatus
    {
        get;
    }

    /// <summary>
    /// Gets a bool if all admin privileges are available for the currently loaded account
    /// </summary>
    public bool IsAdmin
    {
        get; set;
    }

    /// <summary>
    /// Gets a PowerMasterRemoteViewModel
    /// </summary>
    public PowerMasterRemoteViewModel PmRemoteControl => PmRemoteVm;

    /// <summary>
    /// The default screen. It is resolved once here, and focus returns to this same instance
    /// whenever a screen releases focus through the remote-returning handlers.
    /// </summary>
    public PowerMasterRemoteViewModel PmRemoteVm { get; }

    #endregion Properties

    #region Constructors

    /// <summary>
    /// The order matters: AnalyzerStatus must exist before GoHome runs, because GoHome reads its
    /// acquisition state. The commands must exist before InitializeTestCodeText and
    /// NotifyAdminCommands can use them.
    /// </summary>
    public MainViewModel(ResourceLocator resourceLocator)
    {
        TestCodeMenuItems = new ObservableCollection<MenuItem>();
        Software = Assembly.GetExecutingAssembly().GetName();
        _testCodeBtnStr = "";
        SoundManager = resourceLocator.Resolve<ISoundManager>();
        this.resourceLocator = resourceLocator;

        // Initialize Children, Dispatch commands and hooking.
        PmRemoteVm = resourceLocator.ResolveViewModel<PowerMasterRemoteViewModel>();
        PmRemoteVm.RequestFocus += PmRemoteVm_RequestFocus;
        // The remote view model takes focus first, so something is focused until GoHome below
        // picks the start screen.
        SetFocus(PmRemoteVm, false);

        dialogService = resourceLocator.DialogService;
        AnalyzerStatus = resourceLocator.ResolveViewModel<AnalyzerStatusViewModel>();
        AnalyzerStatus.RequestShowAnalyzerHotScreen += ViewHotscreen;
        AnalyzerStatus.ConnectionStatusChanged += AnalyzerStatus_ConnectionStatusChanged;
        // The remote screen reuses the status bar's hot screen command instance, so both start the
        // hot screen through the same command.
        PmRemoteVm.GotoHotscreenCommand = AnalyzerStatus.ViewHotscreenCommand;

        // initialize commands
        ShowLicenseActivationUICommand = new RelayCommand(ShowLicenseActivationUI);
        ShowAdminFunctionSelectionCommand = new RelayCommand(ShowAdminFunctionSelection);
        ShowLoadboxDriveScreenCommand = new RelayCommand(ShowLoadboxDriveScreen);
        ExportEntireDatabaseCommand = new AsyncRelayCommand(ExportEntireDatabase);
        Lab_GoToCalibrationVerificationCommand = new RelayCommand(ShowLabAutoCalibration);
        ImportXMLDatabaseFile = new AsyncRelayCommand(ImportXMLFile);
        Admin_ComissionLegacyAnalyzerCommand = new RelayCommand(ShowLegacyComission);
        ExportDatabaseAsSDFCommand = new AsyncRelayCommand(ExportDatabaseToSDF);
        GoHomeCommand = new RelayCommand(GoHome);
        GoToFieldCommand = new RelayCommand(GoToField);
        ShowDatabaseSectionCommand = new RelayCommand(ShowDatabaseSection);
        GoDashboardCommand = new RelayCommand(GoDashboard);
        BackupDatabaseCommand = new AsyncRelayCommand(BackupDatabase);
        RestoreDatabaseCommand = new AsyncRelayCommand(RestoreDatabase);
        ShowAboutDialogCommand = new RelayCommand(ShowAboutDialog);
        ManageComponents = new RelayCommand(GotoDataEditor);
        ExportTestDataCommand = new RelayCommand(ShowDataExport);
        ImportLegacyDbCommand = new AsyncRelayCommand(ShowLegacyDbImport);
        ViewTestDataCommand = new AsyncRelayCommand(GotoViewTestDataScreenAsync);
        ShowGeneralOptionsCommand = new RelayCommand(ShowGeneralOptions);
        ShowDbOptionsCommand = new RelayCommand(ShowDbOptions);
        ShowVerificationScreen = new RelayCommand(ShowDatabaseVerification);
        ShowDbMergeCommand = new RelayCommand(ShowDbMerge);
        ShowDbImportFromFileCommand = new RelayCommand(ShowDbImportFromFile);
        ShowLoadboxUpdateScreenCommand = new RelayCommand(ShowLoadboxUpdateScreen);
        DeleteDatabaseCommand = new RelayCommand(AdminDeleteDatabase);
        AdminRestartCommand = new RelayCommand(AdminRestart);
        AdminMta15zControlCommand = new RelayCommand(AdminMta15zControl);
        AdminLoginCommand = new RelayCommand(AdminLogin);
        AdminLogoutCommand = new RelayCommand(AdminLogout);
        // Shares its handler with ShowLoadboxUpdateScreenCommand, so both commands open the same
        // load box connector screen.
        AdminUpdate335VCommand = new RelayCommand(ShowLoadboxUpdateScreen);
        AdminVerifyDatabaseCommand = new AsyncRelayCommand(VerifyDatabase);
        AdminGenerateIdealSchemaCommand = new AsyncRelayCommand(GenerateIdealJsonFile);
        GenerateLicenseKeyCommand = new AsyncRelayCommand(GenerateLicenseKey);
        ViewLabAutoTestScreenCommand = new RelayCommand(GoToAutoTest);
        ViewLabDriveScreenCommand = new RelayCommand(ShowLoadboxDriveScreen);
        SyncLegacyAnalyzerDbCommand = new AsyncRelayCommand(SyncLegacyAnalyzerDbAsync);
        SyncFromLegacyAnalyzerDbCommand = new AsyncRelayCommand(SyncFromLegacyAnalyzerDbAsync);
        SyncToLegacyAnalyzerDbCommand = new AsyncRelayCommand(SyncToLegacyAnalyzerDbAsync);
        RunTestCodeCommand = new RelayCommand(RunTestCode);

        // With no acquisition running, this shows either the field screen or the home menu,
        // depending on the IsOldStyle setting.
        GoHome();

        InitializeTestCodeText();

        InstallCheckResult result;
        // When the check reports corrupted files, the listing and exit run on a background task,
        // so the constructor returns before the message is shown.
        if (RunIntegrityCheck)
        {
            result = InstallIntegrityCheckService.ExecuteCheck();
            if (result.HasError)
            {
                // Each corrupted file goes on its own line, with null names written as blank
                // lines. The process then exits with code 0, but only after the message dialog's
                // task completes.
                Task.Run(async () =>
                {
                    using (StringWriter sw = new())
                    {
                        foreach (var file in result.CorruptedFiles)
                        {
                            await sw.WriteLineAsync(file ?? "");
                        }
                        await dialogService.ShowMessage($"{Strings.File_Corrupted_Err} {sw}", "Install Error...");
                    }
                    Environment.Exit(0);
                });
            }

            // The licence input dialog is shown without awaiting, so construction finishes while
            // it is open.
            if (!PrmLicenseService.IsBasic)
            {
                var licenseVm = new StartingLicenseInputViewModel(dialogService, PrmLicenseService.LicenseProvider);
                dialogService.ShowDialog(licenseVm);
            }
        }
    }
    [TestCode("Say Hello!")]
    public void DoSomething()
    {
    }

    [TestCode("Test CustomJsonSerilizer")]
    public void PrintJsonExample()
    {
        Task.Run(async () =>
        {
            var path = await FileSelectionService.GetFilePath("json");
            var d = new HelloWorldClass();
        });
    }

    /// <summary>
    /// GetMethods() with no flags returns only public methods, so non-public tagged methods get no
    /// menu item here, although RunTestCode still invokes them. An attribute whose Async flag is
    /// set yields an AsyncRelayCommand that invokes the method on the thread pool; otherwise the
    /// invoke runs on the thread executing the command. For example, GenerateReportMTR, tagged with
    /// true, gets the thread-pool wrapper.
    /// </summary>
    public void InitializeTestCodeText()
    {
        // A foreach loop variable is fresh on each iteration in C#, so every command lambda
        // invokes its own method rather than the last one found.
        foreach (var method in this.GetType().GetMethods().Where((c) => c.GetCustomAttributes(typeof(TestCodeAttribute)).Count() > 0))
        {
            var attr = (TestCodeAttribute)method.GetCustomAttribute(typeof(TestCodeAttribute));
            TestCodeMenuItems.Add(new MenuItem()
            {
                Header = attr.Text,
                Command = attr.Async ? new AsyncRelayCommand(async () => await Task.Run(() => method.Invoke(this, null))) : new RelayCommand(() => method.Invoke(this, null))
            });
        }
    }

    [TestCode("Save Current Screen")]
    public void SaveCurrentScreenAsImage()
    {
        ViewModelToImageService.SaveWindowToPNG(global::Avalonia.Application.Current.GetMainWindow(), "C:\\Users\\Sam.Rivers\\Desktop\\Test.bmp");
    }

    [TestCode("Save View Model")]
    public async Task TestScreenSave()
    {
        var vm = new HarmonicGraphViewModel();
        vm.LoadDummyData();
        OxyplotExportService.Export(vm.PhaseGraph1, "C:\\Users\\Sam.Rivers\\Desktop\\Test.bmp", 1920, 1080);
    }

    private void ShowLegacyComission()
    {
        var vm = new LegacyComissionViewModel(dialogService);
        SetFocus(vm);
    }

    private void ShowLabAutoCalibration()
    {
        var vm = new LabAutoCalibrationVerificationViewModel(dialogService);
        SetFocus(vm);
    }

    /// <summary>
    /// Raised by the remote view model itself; it brings the remote back into focus from whatever
    /// screen is showing.
    /// </summary>
    private void PmRemoteVm_RequestFocus(object? sender, EventArgs e)
    {
        SetFocus(PmRemoteVm, false);
    }

    /// <summary>
    /// Show the license activation UI
    /// </summary>
    public void ShowLicenseActivationUI()
    {
        var vm = new LicenseKeyActivationViewModel(dialogService, this);
        dialogService.ShowDialog(vm);
    }

    /// <summary>
    /// The flag is false when the analyzer connection drops. In that case focus returns to the
    /// remote screen unless it already holds focus; a reconnect changes nothing.
    /// </summary>
    private void AnalyzerStatus_ConnectionStatusChanged(object? sender, bool e)
    {
        if (!e)
        {
            if (!CheckFocusType<PowerMasterRemoteViewModel>())
            {
                SetFocus(PmRemoteVm, false);
            }
        }
    }

    /// <summary>
    /// Every master test record is loaded with its meter tests, and the report is built from the
    /// first record that has customer load tests. First throws if no record qualifies, and the
    /// empty catch turns that, or any other failure, into no action and no message.
    /// </summary>
    [TestCode("Master Test Record Report", true)]
    public async Task GenerateReportMTR()
    {
        try
        {
            var path = await FileSelectionService.GetFilePath("pdf");
            // The whole table is materialised before filtering, so the customer-load-test
            // condition is evaluated in memory rather than by the database.
            var mtrList = resourceLocator.Resolve<TordeniaDbContext>().MasterTestRecords.Include(c => c.MeterTests).ToList();
            var mtr = mtrList.Where((c) => c.CustomerLoadTests.Count > 0).First();
            FastReportService.ExportPDF(path, mtr);
        }
        catch (Exception) { }
    }

    public void ShowAboutDialog()
    {
        var vm = resourceLocator.ResolveViewModel<AboutViewModel>();
        dialogService.ShowDialog(vm);
    }

    public void GoToAutoTest()
    {
        SetFocus(PmRemoteVm);
        PmRemoteVm.GoToLabTest();
    }

    /// <summary>
    /// The using declaration closes the progress indicator when the method exits by any path: a
    /// cancelled file choice, success, or an error that has been shown.
    /// </summary>
    private async Task ImportXMLFile()
    {
        using var _ = dialogService.ShowIndeterminateProgress("Importing database", "Database Import");
        try
        {
            var filePath = await FileSelectionService.OpenFilePath("xml");
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            await new MasterTestRecordIOService().ImportDataSetAsync(filePath);
            await dialogService.ShowMessage("Import from file location: " + filePath + " was successful", "Success");
        }
        catch (Exception e)
        {
            await dialogService.ShowError(e);
        }
    }

    /// <summary>
    /// Hands the transfer screen a reference back to this view model before it takes focus.
    /// </summary>
    public void ShowAnalyzerTransfer()
    {
        var vm = resourceLocator.ResolveViewModel<DataTransferSelectionViewModel>();

        vm.MainVM = this;

        SetFocus(vm);
    }

    /// <summary>
    /// Unlike the menu, this includes non-public tagged methods. It invokes each one that takes no
    /// parameters, in reflection order and synchronously on the caller's thread, and skips those
    /// that take parameters. Returned tasks are not awaited, and an exception thrown by a target
    /// reaches the caller wrapped in TargetInvocationException.
    /// </summary>
    public void RunTestCode()
    {
        var methods = this.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Where((m) => m.GetCustomAttributes(typeof(TestCodeAttribute), false).Any());
        foreach (var method in methods)
        {
            if (method.GetParameters().Length == 0)
            {
                method.Invoke(this, null);
            }
        }
    }

    /// <summary>
    /// Both back-references are set before focus, so the section screen has them from its first
    /// display.
    /// </summary>
    public void ShowDatabaseSection()
    {
        DataManagementSectionViewModel vm = resourceLocator.ResolveViewModel<DataManagementSectionViewModel>();

        vm.MainVM = this;
        vm.resourceLocator = resourceLocator;
        SetFocus(vm);
    }

    /// <summary>
    /// Besides returning home on release, the editor forwards each edit to the remote view model.
    /// For example, a change to meter 42 arrives as MeterModified with EntityId 42 and is passed on
    /// as NotifyMeterModified(42).
    /// </summary>
    public void GotoDataEditor()
    {
        DbManagementViewModel vm = resourceLocator.ResolveViewModel<DbManagementViewModel>();
        vm.ReleaseFocus += ScrReleaseFocus;
        vm.SiteModified += DbEditor_SiteModified;
        vm.MeterModified += DbEditor_MeterModified;
        vm.CtModified += DbEditor_CtModified;
        vm.PtModified += DbEditor_PtModified;
        vm.IstModified += DbEditor_IstModified;
        vm.PlSetupModified += DbEditor_PlSetupModified;

        SetFocus(vm);
    }

    /// <summary>
    /// These six handlers only relay the changed entity's id to the matching notify method on the
    /// remote view model.
    /// </summary>
    private void DbEditor_SiteModified(object? sender, EntityChangedEventArgs e)
    {
        PmRemoteVm.NotifySiteModified(e.EntityId);
    }

    private void DbEditor_MeterModified(object? sender, EntityChangedEventArgs e)
    {
        PmRemoteVm.NotifyMeterModified(e.EntityId);
    }

    private void DbEditor_CtModified(object? sender, EntityChangedEventArgs e)
    {
        PmRemoteVm.NotifyCtModified(e.EntityId);
    }

    private void DbEditor_PtModified(object? sender, EntityChangedEventArgs e)
    {
        PmRemoteVm.NotifyPtModified(e.EntityId);
    }

    private void DbEditor_IstModified(object? sender, EntityChangedEventArgs e)
    {
        PmRemoteVm.NotifyIstModified(e.EntityId);
    }

    private void DbEditor_PlSetupModified(object? sender, EntityChangedEventArgs e)
    {
        PmRemoteVm.NotifyPlSetupModified(e.EntityId);
    }

    /// <summary>
    /// Shows the test data export screen.
    /// </summary>
    public void ShowDataExport()
    {
        // A second request while the export screen is already focused does nothing, so no
        // duplicate screen or subscription is created.
        if (CheckFocusType<TestDataExportViewModel>())
        {
            return;
        }

        TestDataExportViewModel vm = resourceLocator.ResolveViewModel<TestDataExportViewModel>();
        // Returns to the remote screen directly rather than through GoHome, and does so only if
        // the screen releasing focus is still the one shown.
        vm.ReleaseFocus += (o, _) =>
        {
            if (!CheckFocus(o))
            {
                return;
            }

            SetFocus(PmRemoteVm, false);
        };
        SetFocus(vm);
    }

    public void ShowDatabaseVerification()
    {
        SqlCompactEditionDataIntegrityViewModel vm = resourceLocator.ResolveViewModel<SqlCompactEditionDataIntegrityViewModel>();
        vm.Canceled += ScrReleaseFocus;
        SetFocus(vm);
    }

    public void ShowAdminFunctionSelection()
    {
        AdminFunctionSelectionViewModel vm = new(this);
        SetFocus(vm);
    }
    /// <summary>
    /// This follows the same rule as GoHome. With no acquisition running, settings open whenever
    /// the focused screen allows external closing. During acquisition, they open only from the hot
    /// screen. For example, if acquisition is running and the remote screen is focused, nothing
    /// happens.
    /// </summary>
    public void ShowGeneralOptions()
    {
        if (CheckFocusType<ApplicationSettingsViewModel>())
        {
            return;
        }

        if (!AnalyzerStatus.IsRunningDataAquisition)
        {
            if (CanBeClosedExternally is false)
            {
                return;
            }

            var vm = resourceLocator.ResolveViewModel<ApplicationSettingsViewModel>();
            vm.ReleaseFocus += ScrReleaseFocus;
            SetFocus(vm);
            return;
        }

        if (CheckFocusType<HotScreenRunner>())
        {
            if (CanBeClosedExternally is false)
            {
                return;
            }

            var vm = resourceLocator.ResolveViewModel<ApplicationSettingsViewModel>();
            vm.ReleaseFocus += ScrReleaseFocus;
            SetFocus(vm);
        }
    }

    public void ShowDbOptions()
    {
        if (CheckFocusType<DbConnectionSelectorViewModel>())
        {
            return;
        }

        // Both outcomes first run ScrReleaseFocus to return home; Confirmed additionally runs the
        // restart prompt, which was subscribed second.
        var dbConSelectorViewModel = resourceLocator.ResolveViewModel<DbConnectionSelectorViewModel>();

        dbConSelectorViewModel.Confirmed += ScrReleaseFocus;
        dbConSelectorViewModel.Canceled += ScrReleaseFocus;
        // A confirmed connection change always ends the session. The Restart button, which returns
        // true, restarts the application, and the other button exits it.
        dbConSelectorViewModel.Confirmed += async (_, _) =>
        {
            var result = await dialogService.ShowMessage(Strings.Dlg_SettingsRequireRestart, Strings.DlgTitleRestartRequired, Strings.Btn_Restart, Strings.Btn_Exit);
            if (result)
            {
                global::Avalonia.Application.Current.Restart();
            }
            else
            {
                global::Avalonia.Application.Current.Exit();
            }
        };

        SetFocus(dbConSelectorViewModel);
    }

    /// <summary>
    /// Only cancellation is wired back to home; any other way of leaving depends on the merge
    /// screen itself.
    /// </summary>
    public void ShowDbMerge()
    {
        var vm = resourceLocator.ResolveViewModel<DbMergeViewModel>();
        vm.Canceled += ScrReleaseFocus;
        SetFocus(vm);
    }

    public void ShowDbImportFromFile()
    {
        var vm = resourceLocator.ResolveViewModel<DataImporterViewModel>();
        vm.Canceled += ScrReleaseFocus;
        SetFocus(vm);
    }

    /// <summary>
    /// Deletes the database currently named by the connection string service as soon as it is
    /// called; this method asks for no confirmation.
    /// </summary>
    public void AdminDeleteDatabase()
    {
        JalviriaAdminService.DeleteDatabase(DbConnStringService.DatabaseName);
    }

    public void AdminMta15zControl()
    {
    }

    /// <summary>
    /// Logs in with the stored admin password, then refreshes every admin command so buttons bound
    /// to them can re-query whether they may execute.
    /// </summary>
    public void AdminLogin()
    {
        JalviriaAdminService.Login(JalviriaAdminService.AdminPassword);
        NotifyAdminCommands();
    }

    public void AdminLogout()
    {
        JalviriaAdminService.Logout();
        NotifyAdminCommands();
    }

    public void AdminRestart()
    {
        JalviriaAdminService.RestartApp();
    }

    /// <summary>
    /// Cancelling returns home. Confirming passes the chosen device advertisement to TestFunc,
    /// which opens the device info screen.
    /// </summary>
    public void ShowLoadboxUpdateScreen()
    {
        var vm = resourceLocator.ResolveViewModel<LoadBoxConnectorViewModel>();
        vm.Canceled += ScrReleaseFocus;
        vm.Confirmed += TestFunc;
        SetFocus(vm);
    }

    /// <summary>
    /// Runs on the thread pool and blocks on each file-picker task through Result. Cancelling
    /// either picker, which gives null or an empty path, returns before anything is written.
    /// </summary>
    public async Task GenerateIdealJsonFile()
    {
        await Task.Run(() =>
        {
            var sdfFile = FileSelectionService.GetFilePath("sdf", new List<string>() { "sdf" }).Result;
            if (string.IsNullOrEmpty(sdfFile))
            {
                return;
            }
            var outFile = FileSelectionService.GetFilePath("json", new List<string>() { "json" }).Result;
            if (string.IsNullOrEmpty(outFile))
            {
                return;
            }
            new SdfDatbaseSchemaIntegrityValidator().CreateIdealDataJson(new FileInfo(sdfFile), outFile);
        });
    }

    /// <summary>
    /// The progress indicator is disposed when the method ends, after the result message has been
    /// dismissed. The message text shows either success or the exception's message.
    /// </summary>
    public async Task ExportDatabaseToSDF()
    {
        using var _ = dialogService.ShowIndeterminateProgress("Exporting Database");
        var path = await FileSelectionService.GetFilePath(".sdf", new List<string>() { ".sdf" });
        try
        {
            await SdfManagementService.CreatePopulatedSDFAsync(path);
            await dialogService.ShowMessage("Export was successful!", "Export Result");
        }
        catch (Exception e)
        {
            await dialogService.ShowMessage("ERROR: " + e.Message, "Export Result");
        }
    }

    /// <summary>
    /// Passes a context resolved from the static locator, together with the dialog service, so the
    /// export service can show its own dialogs.
    /// </summary>
    public async Task ExportEntireDatabase()
    {
        await DbExportService.ExportDatabase(ResourceLocator.StaticResolve<TordeniaDbContext>(), dialogService);
    }

    /// <summary>
    /// Schema validation runs before data validation on the same chosen file. Nothing is shown
    /// here, so any reporting is left to the validators, and a cancelled choice returns silently.
    /// </summary>
    public async Task VerifyDatabase()
    {
        await Task.Run(() =>
        {
            var file = FileSelectionService.GetFilePath("sdf", new List<string>() { "sdf" }).Result;
            if (string.IsNullOrEmpty(file))
            {
                return;
            }
            SdfDatbaseSchemaIntegrityValidator schemaValidator = new();
            SdfDatabaseDataIntegrityValidator dataValidator = new();
            schemaValidator.Validate(new FileInfo(file));
            dataValidator.Validate(new FileInfo(file));
        });
    }

    /// <summary>
    /// Generate license keys.
    /// </summary>
    public async Task GenerateLicenseKey()
    {
        await Task.Run(() =>
        {
            TordeniaLicenseKeyService.GenerateLicense();
        });
    }

    /// <summary>
    /// The casts hold because the constructor creates all of these commands as RelayCommand
    /// instances. Each call raises CanExecuteChanged so bound controls re-evaluate whether they are
    /// enabled.
    /// </summary>
    private void NotifyAdminCommands()
    {
        ((RelayCommand)AdminLoginCommand).NotifyCanExecuteChanged();
        ((RelayCommand)AdminRestartCommand).NotifyCanExecuteChanged();
        ((RelayCommand)AdminLogoutCommand).NotifyCanExecuteChanged();
        ((RelayCommand)AdminLoginCommand).NotifyCanExecuteChanged();
        ((RelayCommand)DeleteDatabaseCommand).NotifyCanExecuteChanged();
        ((RelayCommand)AdminMta15zControlCommand).NotifyCanExecuteChanged();
        ((RelayCommand)AdminUpdate335VCommand).NotifyCanExecuteChanged();
    }

    /// <summary>
    /// Ignored unless the connector screen raising the event still has focus. The TCP connect is
    /// synchronous and blocks the caller, and nothing here catches a failure to connect.
    /// </summary>
    public void TestFunc(object? sender, NetworkDeviceAdvertisement e)
    {
        if (!CheckFocus(sender))
        {
            return;
        }
        Trace.WriteLine($"Connecting to analyzer '{e.SerialNumber}'");
        var tcp = new TcpClient();
        tcp.Connect(e.IpAddress, e.Port);
        // The client is limited to one outgoing request at a time, and both the acknowledge wait
        // and the default request wait are 10 seconds.
        var bidiClient = new BidiSipcClient.Builder(
                    tcp.GetStream())
        {
            AllowMultipleOutgoingRequests = false,
            AcknowledgeTimeout = TimeSpan.FromSeconds(10),
            DefaultRequestTimeout = TimeSpan.FromSeconds(10),
        }
            .Build();
        // The client owns the socket: disposing the client also disposes the TCP connection.
        bidiClient.Disposed += (_, _) => tcp.Dispose();
        bidiClient.Open();
        var ldbService = new DeviceInfoViewModel(new Pm335vAdminClient(bidiClient));
        ldbService.Canceled += ScrReleaseFocus;
        // Reset runs before the device info screen takes focus, so it is shown in its reset state.
        ldbService.Reset();
        SetFocus(ldbService);
    }

    /// <summary>
    /// The importer is disposed when the method ends. A false result from ImportData ends quietly.
    /// Any exception is traced in full while the user sees only a generic error.
    /// </summary>
    public async Task ShowLegacyDbImport()
    {
        try
        {
            using var svc = resourceLocator.ResolveViewModel<LegacyDataImporterService>();
            if (await svc.ImportData())
            {
                var message = dialogService.ShowMessage(Strings.Status_DbMsmImportSuccess, Strings.DlgTitle_Success);
                // The update notice is sent while the success message is still open, because the
                // message task is awaited only afterwards, so listeners can refresh behind the
                // dialog.
                WeakReferenceMessenger.Default.Send<NotifyDbUpdate>();
                await message;
            }
        }
        catch (Exception e)
        {
            Trace.TraceError(e.ToString());
            await dialogService.ShowError(Strings.Status_MsmImportError_General, Strings.DlgTitle_Error);
        }
    }

    /// <summary>
    /// Reopening the hot screen while it is already focused does nothing. Otherwise a new hot
    /// screen runner gets the remote screen's current master test record, and release, cancel and
    /// forward all return to the remote screen, but only while that runner is still focused.
    /// </summary>
    private async void ViewHotscreen(object? sender, EventArgs e)
    {
        if (CheckFocusType<HotScreenRunner>())
        {
            return;
        }

        // get our viewmodel in a state where we can check its focus status.;
        var runner = resourceLocator.ResolveViewModel<HotScreenRunner>();
        runner.SetMasterTestRecord(PmRemoteVm.MasterTestRecord);

        runner.ReleaseFocus += (obj, args) =>
        {
            if (!CheckFocus(runner))
            {
                return;
            }

            SetFocus(PmRemoteVm, false);
        };
        runner.NavigateCancel += (obj, args) =>
        {
            if (!CheckFocus(runner))
            {
                return;
            }

            SetFocus(PmRemoteVm, false);
        };
        runner.NavigateForward += (obj, args) =>
        {
            if (!CheckFocus(runner))
            {
                return;
            }

            SetFocus(PmRemoteVm, false);
        };

        // The test sequence starts before the runner takes focus, and is awaited only after focus
        // has moved to it.
        var task = runner.RunTestSequence();
        SetFocus(runner);
        await task;
    }

    public async Task GotoViewTestDataScreenAsync()
    {
        try
        {
            // Focus moves to the selection screen before its records load, so it is already
            // showing while loading. Any exception during loading is swallowed.
            var vm = new MasterTestRecordSelectionViewModel(ResourceLocator.StaticResolve<TordeniaDbContext>(), dialogService, resourceLocator);
            vm.ReleaseFocus += ScrReleaseFocus;
            SetFocus(vm);
            await vm.LoadRecordsAsync();
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Goes to the field
    /// </summary>
    public void GoToField()
    {
        // The remote screen is reset to its own home before it takes focus, so the field view
        // always opens at its start.
        PmRemoteVm.GoHome();
        SetFocus(PmRemoteVm, false);
    }

    /// <summary>
    /// Goes to the lab
    /// </summary>
    public void GoToLab()
    {
        GoToAutoTest();
    }

    /// <summary>
    /// Shared release handler: a screen that is no longer focused is ignored; otherwise navigation
    /// goes through GoHome and its guards.
    /// </summary>
    private void ScrReleaseFocus(object vm, EventArgs args)
    {
        if (!CheckFocus(vm))
        {
            return;
        }

        GoHome();
    }

    public void GoToHomeMenu()
    {
        // A new home menu instance is created on every call.
        var vm = new HomeMenuViewModel();
        SetFocus(vm);
    }

    public void Redraw()
    {
        // Raises a change notification under the name Redraw, for listeners bound to that name.
        OnPropertyChanged(nameof(Redraw));
    }

    /// <summary>
    /// With no acquisition running, the old-style setting picks the field screen and the new style
    /// picks the home menu, unless the focused screen refuses external closing. During acquisition,
    /// it leaves only the hot screen. For example, if acquisition is running and the settings
    /// screen is focused, the call does nothing.
    /// </summary>
    public override void GoHome()
    {
        if (!AnalyzerStatus.IsRunningDataAquisition)
        {
            if (CanBeClosedExternally is false)
            {
                return;
            }

            // The old-style home is the field screen, which needs a Field licence as in ExampleWindow.
            if (Settings.Default.IsOldStyle && PrmLicenseService.IsField)
            {
                GoToField();
            }
            else
            {
                GoToHomeMenu();
            }
            return;
        }

        if (CheckFocusType<HotScreenRunner>())
        {
            if (CanBeClosedExternally is false)
            {
                return;
            }

            if (Settings.Default.IsOldStyle)
            {
                GoToField();
            }
            else
            {
                GoToHomeMenu();
            }
        }
    }

    public void GoDashboard()
    {
        // Only cancelling the dashboard is wired back to home.
        var vm = resourceLocator.ResolveViewModel<SiteAnalysisViewModel>();
        vm.Canceled += ScrReleaseFocus;
        SetFocus(vm);
    }

    /// <summary>
    /// The backup runs on the thread pool. On success the progress indicator stays open until the
    /// success message is dismissed. On failure it is closed before the error message appears.
    /// </summary>
    public async Task BackupDatabase()
    {
        var dialog = dialogService.ShowIndeterminateProgress("Backing Up Database...");
        try
        {
            await Task.Run(() => DatabaseBackupService.SaveBackupDatabase());
            await dialogService.ShowMessage("Backup was a success!", "Database Success.");
        }
        catch (Exception e)
        {
            dialog.Dispose();
            await dialogService.ShowMessage("Failed to backup database: " + e.Message, "Database Failure.");
        }
        finally
        {
            dialog?.Dispose();
        }
    }

    public async Task RestoreDatabase()
    {
        // Unlike the backup, the progress indicator here stays open while either the success or
        // the error message is shown, and is closed only in finally.
        var dialog = dialogService.ShowIndeterminateProgress("Restoring  Database...");
        try
        {
            await Task.Run(() => DatabaseBackupService.LoadBackupDatabase());
            await dialogService.ShowMessage("Restore was a success!", "Database Success.");
        }
        catch (Exception e)
        {
            await dialogService.ShowMessage("Failed to restore database: " + e.Message, "Database Failure.");
        }
        finally
        {
            dialog?.Dispose();
        }
    }

    /// <summary>
    /// The warning joins the mode and erase texts on two lines. Cancel does nothing, OK runs the
    /// full sync, and either way the service is disposed when the method ends. Success plays the
    /// completion sound; any failure plays the error sound and shows the exception's message.
    /// </summary>
    public async Task SyncLegacyAnalyzerDbAsync()
    {
        try
        {
            using var svc = resourceLocator.Resolve<LegacyPowermasterDatabaseSynchronizationService>();
            StringBuilder sb = new();
            sb.Append(Strings.Msg_MsmMode);
            sb.AppendLine();
            sb.Append(Strings.Msg_MsmErase);
            if (await dialogService.ShowMessage(sb.ToString(), Strings.DlgTitle_Warn, Strings.Btn_OK, Strings.Btn_Cancel))
            {
                await svc.SyncPowermasterDatabaseAsync();
                SoundManager.PlaySound(SoundType.Sub_Test_Complete);
                await dialogService.ShowMessage("Data was Synced with the analyzer Successfully", Strings.DlgTitle_Info);
            }
        }
        catch (Exception e)
        {
            SoundManager.PlaySound(SoundType.Error);
            await dialogService.ShowMessage("Error: " + e.Message, Strings.DlgTitle_Info);
        }
    }

    public async Task SyncFromLegacyAnalyzerDbAsync()
    {
        try
        {
            // Unlike the other two sync commands, this shows only an informational message with no
            // cancel choice, and the pull always follows it.
            using var svc = resourceLocator.Resolve<LegacyPowermasterDatabaseSynchronizationService>();
            await dialogService.ShowMessage(Strings.Msg_MsmMode, Strings.DlgTitle_Info);
            await svc.PullDataFromAnalyzerAsync();
            SoundManager.PlaySound(SoundType.Sub_Test_Complete);
            await dialogService.ShowMessage("Data was pulled from the analyzer Successfully", Strings.DlgTitle_Info);
        }
        catch (Exception e)
        {
            SoundManager.PlaySound(SoundType.Error);
            await dialogService.ShowMessage("Error: " + e.Message, Strings.DlgTitle_Info);
        }
    }

    public async Task SyncToLegacyAnalyzerDbAsync()
    {
        try
        {
            // Uses the same confirmation as the full sync, but OK pushes local data to the
            // analyzer instead.
            using var svc = resourceLocator.Resolve<LegacyPowermasterDatabaseSynchronizationService>();
            StringBuilder sb = new();
            sb.Append(Strings.Msg_MsmMode);
            sb.AppendLine();
            sb.Append(Strings.Msg_MsmErase);
            if (await dialogService.ShowMessage(sb.ToString(), Strings.DlgTitle_Warn, Strings.Btn_OK, Strings.Btn_Cancel))
            {
                await svc.PushDataToAnalyzerAsync();
                SoundManager.PlaySound(SoundType.Sub_Test_Complete);
                await dialogService.ShowMessage("Data was pushed to the analyzer Successfully", Strings.DlgTitle_Info);
            }
        }
        catch (Exception e)
        {
            SoundManager.PlaySound(SoundType.Error);
            await dialogService.ShowMessage("Error: " + e.Message, Strings.DlgTitle_Info);
        }
    }

    public void ShowLoadboxDriveScreen()
    {
        // The screen is built directly with a context from the static locator rather than resolved
        // as a view model, and no release handler is attached here.
        var vm = new LoadboxDeviceControlViewModel(dialogService, ResourceLocator.StaticResolve<TordeniaDbContext>());
        SetFocus(vm);
    }

    #endregion Methods
}
