using System.Net;
using System.Net.Sockets;
using Avalonia.Headless.XUnit;
using Avalonia.Threading;
using Avalonia.VisualTree;
using ObveDex.Data.EfCore;
using ObveDex.Data.Services;
using ObveDex.Data.Entities.Componants;
using ObveDex.Hardware;
using Stubs.LegacyBootLoader;
using Stubs.Mt707Device;
using Stubs.Pm335vDevice;
using Stubs.VswDevice;
using Tests.Devices;
using Tordenia.Vsw.Service;
using Zaldefen.Products.Tordenia.PmRemote.Models;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export.Csv;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Comission.Legacy;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Lab;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.LoadBox;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.WFG;
using static Tests.PmRemote.PmRemoteTestEnv;

namespace Tests.Lab;

/// <summary>
/// One after another and alone: the serial settings, the VSW service and the PM335V discovery port
/// (9001, fixed in the code) are process-wide.
/// </summary>
[CollectionDefinition("Lab", DisableParallelization = true)]
public class LabCollection { }

/// <summary>
/// PmRemote's lab, load box and commissioning screens from the main view model, against the
/// MT707, VSW, PM335V and boot-loader stand-ins on pseudo terminals and loopback.
/// </summary>
[Collection("Lab")]
public sealed partial class LabTests : IDisposable
{
    readonly PtyPair mtPty = new(), vswPty = new();
    readonly Mt707Device mt = new() { MeterErrorPercent = -0.25 };
    readonly VswDevice vsw = new();
    readonly List<IDisposable> disposables = new();

    public LabTests()
    {
        // The ZIF table and the drive defaults live under the roaming app data folder.
        if (Environment.GetEnvironmentVariable("XDG_CONFIG_HOME") is null)
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Directory.CreateTempSubdirectory("appdata").FullName);
        mt.Start(mtPty.Device);
        vsw.Start(vswPty.Device);
        Settings.Default.TestBoard_MT_COM = mtPty.Host;
        Settings.Default.TestBoard_VSW_COM = vswPty.Host;
        Settings.Default.Lab_Stabilization_Time = 0;
        VswControlService.VSWComPort = vswPty.Host;
    }

    public void Dispose()
    {
        mt.Stop();
        vsw.Stop();
        disposables.ForEach(d => d.Dispose());
        mtPty.Dispose();
        vswPty.Dispose();
    }

    static void Until(Func<bool> done, int seconds = 30)
    {
        var until = DateTime.UtcNow.AddSeconds(seconds);
        while (!done())
        {
            if (DateTime.UtcNow > until) throw new TimeoutException();
            Dispatcher.UIThread.RunJobs();
            Thread.Sleep(20);
        }
        Dispatcher.UIThread.RunJobs();
    }

    /// <summary>PmRemote as App starts it: the database connection test creates and migrates the database.</summary>
    static ResourceLocator Start(string db)
    {
        var locator = Locator(TempFile(db));
        Assert.Equal(IDbProivderFactory.DbConnectionStatus.Success, locator.Resolve<IDbProivderFactory>().TestConnection());
        return locator;
    }

    /// <summary>The screen as the main window shows it: the view the app's ViewLocator finds, loaded and laid out.</summary>
    static T Shown<T>(object focus)
    {
        var vm = Assert.IsType<T>(focus);
        var view = new ViewLocator().Build(vm);
        Assert.EndsWith(typeof(T).Name.Replace("ViewModel", "View"), view.GetType().Name);
        var window = new Avalonia.Controls.Window { Content = view, DataContext = vm };
        window.Show();
        Dispatcher.UIThread.RunJobs();
        window.Close();
        return vm;
    }

    /// <summary>The PM335V stand-in advertising on 9001, once the last locator has let the port go.</summary>
    Pm335vDevice Pm335v()
    {
        Until(() => { try { new UdpClient(9001).Dispose(); return true; } catch (SocketException) { return false; } }, 10);
        var dev = new Pm335vDevice();
        dev.Start(0, 9001);
        disposables.Add(dev);
        return dev;
    }

    // Lab → auto test: the meter's barcode picks the seeded form 9 meter and its serial; its 2.5 A
    // setup (three points, two pulses each) runs through the MT707 (the meter registers 0.25 % low) and
    // the VSW socket; Save and Continue stores the record, and the lab CSV export writes it.
    [AvaloniaFact]
    public async Task LabAutoTest_RunsTheMeterToAResult_SavesAndExportsIt()
    {
        var locator = Start("lab.db");
        var main = locator.MainViewModel;
        main.ViewLabAutoTestScreenCommand.Execute(null);
        var lab = Shown<LabAutoTestViewModel>(main.PmRemoteControl.Focus);
        lab.Barcode = "09A555000111";
        Assert.Equal("555000111", lab.MeterSerialNumber);
        Assert.Equal("4W-WYE", lab.SelectedServiceType);
        lab.TestKt = 0.01;
        foreach (var sub in lab.SubTests) sub.Pulses = 2;

        lab.RunTestCommand.Execute(null);
        var screen = Shown<LabAutoTestScreenViewModel>(lab.Focus);
        Until(() => screen.TestStatus == TestStatus.Complete);
        Assert.Equal(3, screen.TestResults.Count);
        Assert.All(screen.TestResults, r => Assert.Equal(99.75, r.Registration, 1));
        Assert.False(vsw.Active);
        Assert.DoesNotContain(true, mt.Enabled);

        screen.NavigateForwardCommand.Execute(null);
        Until(() => lab.Focus is null);
        var record = Assert.Single(locator.Resolve<TordeniaDbContext>().ComponentMasterTestRecords.ToList());
        Assert.Equal("555000111", record.ComponentSN);
        Assert.Equal(3, record.ComponentTests.Count());

        var csv = TempFile("lab.csv");
        await new LabMeterTestExporterService().ExportTestDataAsync(new[] { record }, (_, _) => Task.FromResult(new FileInfo(csv)), null);
        var lines = File.ReadAllLines(csv);
        Assert.Equal(4, lines.Length);
        Assert.Contains("555000111", lines[1]);
        Assert.Contains("99.75", lines[1]);
    }

    // Save under a new setup name ("... was saved.") leaves that setup picked in the
    // Test Setup list, so Start runs it.
    [AvaloniaFact]
    public void LabAutoTest_SaveUnderANewName_KeepsTheNewSetupPicked()
    {
        var main = Start("lab-save.db").MainViewModel;
        main.ViewLabAutoTestScreenCommand.Execute(null);
        var lab = Assert.IsType<LabAutoTestViewModel>(main.PmRemoteControl.Focus);
        var window = Tests.DataScreens.DataScreensTests.Open(lab);
        var controls = window.GetVisualDescendants().ToList();
        controls.OfType<Avalonia.Controls.TextBox>().Single(t => Avalonia.Controls.Grid.GetRow(t) == 3 && Avalonia.Controls.Grid.GetColumn(t) == 3).Text = "My setup";   // Setup Name
        Click(window, controls.OfType<Avalonia.Controls.Button>().Single(b => b.Command == lab.SaveTestCommand));
        Until(() => main.DialogViewModel is Zaldefen.Mvvm.Services.Dialog.DialogViewModel);
        Assert.Contains(Strings.Message_Was_Saved, string.Join("\n", ((Zaldefen.Mvvm.Services.Dialog.DialogViewModel)main.DialogViewModel).Lines));
        Dispatcher.UIThread.RunJobs();
        var setups = controls.OfType<Avalonia.Controls.ComboBox>().Single(c => c.ItemsSource == lab.PhantomLoadSetups);
        window.Close();
        Assert.Equal("My setup", lab.PhantomLoadSetup.Name);
        Assert.Same(lab.PhantomLoadSetup, setups.SelectedItem);
    }

    // Saving with another stored setup's name typed in writes into that setup and leaves
    // every setup's name as it was.
    [AvaloniaFact]
    public void LabAutoTest_SaveUnderAnotherSetupsName_KeepsTheNames()
    {
        var locator = Start("lab-over.db");
        var main = locator.MainViewModel;
        main.ViewLabAutoTestScreenCommand.Execute(null);
        var lab = Assert.IsType<LabAutoTestViewModel>(main.PmRemoteControl.Focus);
        var seeded = lab.PhantomLoadSetup;
        lab.TestSetupName = "My setup";
        lab.SaveTest();
        Dispatcher.UIThread.RunJobs();
        List<string> Names() => locator.Resolve<TordeniaDbContext>().PhantomLoadSetups.Select(s => s.Name).OrderBy(n => n).ToList();
        var names = Names();
        Assert.Contains("My setup", names);

        lab.PhantomLoadSetup = seeded;
        lab.TestSetupName = "My setup";
        lab.SaveTest();
        Assert.Equal(names, Names());
    }

    // Each saved point keeps its own system current when the points drive different
    // phases (here the last point phase A only).
    [AvaloniaFact]
    public void LabAutoTest_PointsOnDifferentPhases_SaveTheirOwnSystemCurrent()
    {
        var locator = Start("lab-phases.db");
        var main = locator.MainViewModel;
        main.ViewLabAutoTestScreenCommand.Execute(null);
        var lab = (LabAutoTestViewModel)main.PmRemoteControl.Focus;
        lab.MeterSerialNumber = "555000333";
        lab.TestKt = 0.01;
        foreach (var sub in lab.SubTests) (sub.Pulses, sub.Current) = (1, 2.5);
        lab.SubTests.Last().Phases.Selection = ObveDex.Model.PhaseSet.A;

        lab.RunTestCommand.Execute(null);
        var screen = Shown<LabAutoTestScreenViewModel>(lab.Focus);
        Until(() => screen.TestStatus == TestStatus.Complete);
        screen.NavigateForwardCommand.Execute(null);
        Until(() => lab.Focus is null);
        var record = Assert.Single(locator.Resolve<TordeniaDbContext>().ComponentMasterTestRecords.ToList());
        Assert.All(record.ComponentTests.Cast<PrmMeterComponentTest>(), t => Assert.Equal(2.5, t.ISys, 2));
    }

    // Safety rule: the socket reporting no meter during a test stops the source and releases the
    // socket, shows the error and leaves the test screen.
    [AvaloniaFact]
    public void LabAutoTest_MeterLeavingTheSocket_StopsTheSourceAndReportsIt()
    {
        var main = Start("removed.db").MainViewModel;
        main.ViewLabAutoTestScreenCommand.Execute(null);
        var lab = (LabAutoTestViewModel)main.PmRemoteControl.Focus;
        lab.TestKt = 1000;      // no pulse comes before the meter is taken out
        lab.RunTestCommand.Execute(null);
        Until(() => mt.Enabled.Contains(true));
        vsw.MeterInSocket = false;

        Until(() => main.DialogViewModel is Zaldefen.Mvvm.Services.Dialog.DialogViewModel);
        var error = (Zaldefen.Mvvm.Services.Dialog.DialogViewModel)main.DialogViewModel;
        Assert.Contains(Strings.Lab_IssuesWithSocketState, string.Join("\n", error.Lines));
        Assert.False(vsw.Active);
        Assert.DoesNotContain(true, mt.Enabled);
        error.Close();
        Until(() => lab.Focus is null);
    }

    // Lab calibration verification through the 8121 board (form 9): one pulse vector, 20 pulses.
    [AvaloniaFact]
    public void CalibrationVerification_RunsAVectorToAResult()
    {
        var main = Start("cal.db").MainViewModel;
        main.Lab_GoToCalibrationVerificationCommand.Execute(null);
        var cal = Shown<LabAutoCalibrationVerificationViewModel>(main.Focus);
        var vector = Assert.Single(cal.TestVectors);
        vector.TimeOrPulses = 20;

        cal.StartCalibrationVerificationCommand.Execute(null);
        Until(() => cal.CanSaveTest);
        Assert.Equal(99.75, vector.ResultNumber, 1);
        Assert.EndsWith("%", vector.Result);
        Assert.DoesNotContain(true, mt.Enabled);
    }

    // A current edited on the screen for the selected vector, with no other vector picked
    // since, is what Start drives and keeps in the vector.
    [AvaloniaFact]
    public void CalibrationVerification_DrivesTheSelectedVectorsEdits()
    {
        var main = Start("cal-edit.db").MainViewModel;
        main.Lab_GoToCalibrationVerificationCommand.Execute(null);
        var cal = Shown<LabAutoCalibrationVerificationViewModel>(main.Focus);
        var vector = Assert.Single(cal.TestVectors);
        vector.TimeOrPulses = 20;
        cal.ControlVM.PhaseControls[0].CurrentAmplitude = 7.5;

        cal.StartCalibrationVerificationCommand.Execute(null);
        Until(() => cal.CanSaveTest);
        Assert.Equal(7.5, mt.Amplitude[3], 2);
        Assert.Equal(7.5, vector.DriveData.Ia, 2);
    }

    // ADMIN → Loadbox Control (the lab drive screen): the list holds the MT707, the 8121 board and
    // the PM335V found on the network; Start, Set and Stop drive the MT707.
    [AvaloniaFact]
    public void DriveScreen_StartsSetsAndStopsTheMt707()
    {
        Pm335v();
        var main = Start("drive.db").MainViewModel;
        main.ViewLabDriveScreenCommand.Execute(null);
        var drive = Shown<LoadboxDeviceControlViewModel>(main.Focus);
        Assert.Equal(new[] { "MT707", "8121", "335V" }, drive.LoadBoxSelectionVM.Select(b => b.Name));

        drive.LoadBoxSelectionVM.Selection = drive.LoadBoxSelectionVM.First(b => b.Name == "MT707");
        drive.LoadBoxSelectionVM.Selection.StabilizationTime = 0;
        drive.StartDriveCommand.Execute(null);
        Until(() => drive.LoadBoxSelectionVM.Selection.Status == LoadboxStatus.On);
        Assert.All(mt.Enabled, Assert.True);
        Assert.Equal(120, mt.Amplitude[0], 1);
        Assert.Equal(5, mt.Amplitude[3], 1);

        drive.ControlVM.PhaseControls[0].CurrentAmplitude = 2.5;
        drive.SetDriveCommand.Execute(null);
        Until(() => Math.Abs(mt.Amplitude[3] - 2.5) < 0.01);
        // Stop is pressed once Set has ended (its progress covers the screen until then).
        Until(() => !((CommunityToolkit.Mvvm.Input.IAsyncRelayCommand)drive.SetDriveCommand).IsRunning);

        drive.StopDriveCommand.Execute(null);
        Until(() => drive.LoadBoxSelectionVM.Selection.Status == LoadboxStatus.Off);
        Assert.DoesNotContain(true, mt.Enabled);
    }

    // The 8121 test board from the same screen: Start sets the ZIF socket for the chosen form and
    // activates it with the drive; Stop releases both.
    [AvaloniaFact]
    public void DriveScreen_StartsAndStopsThe8121Board()
    {
        Pm335v();
        var main = Start("board.db").MainViewModel;
        main.ShowLoadboxDriveScreenCommand.Execute(null);
        var drive = Assert.IsType<LoadboxDeviceControlViewModel>(main.Focus);
        drive.LoadBoxSelectionVM.Selection = drive.LoadBoxSelectionVM.First(b => b.Name == "8121");
        drive.LoadBoxSelectionVM.Selection.StabilizationTime = 0;
        drive.MeterFormSelectionVM.Selection = drive.MeterFormSelectionVM.First(f => f.Id == 16);

        drive.StartDriveCommand.Execute(null);
        Until(() => vsw.Active && mt.Enabled.Contains(true));
        Assert.Equal(VswControlService.Configurations.First(c => c.MeterForm == "16").RelayDefs.Select(r => r.BitSet), vsw.Ports.Take(2));

        drive.StopDriveCommand.Execute(null);
        // The stand-ins act on the commands once they arrive, which may be after the status is Off.
        Until(() => drive.LoadBoxSelectionVM.Selection.Status == LoadboxStatus.Off && !vsw.Active && !mt.Enabled.Contains(true));
    }

    // ADMIN → 335V Update: the connector finds the stand-in, Connect opens the device screen with
    // what the box reports.
    [AvaloniaFact]
    public void Pm335vUpdate_FindsTheBoxAndReadsItsDeviceInfo()
    {
        var dev = Pm335v();
        var main = Start("335v.db").MainViewModel;
        main.AdminUpdate335VCommand.Execute(null);
        var finder = Shown<LoadBoxConnectorViewModel>(main.Focus);
        disposables.Add(finder);
        Until(() => finder.Devices.Count > 0, 10);
        finder.Devices.Selection = finder.Devices[0];

        finder.ConfirmCommand.Execute(null);
        Until(() => main.Focus is DeviceInfoViewModel, 10);
        var info = Shown<DeviceInfoViewModel>(main.Focus);
        Assert.Equal(dev.SerialNumber, info.SerialNumber);
        Assert.Equal(dev.SoftwareVersion, info.SoftwareVersion);
    }

    // Legacy analyzer commissioning: the boot-loader menu over the serial link, BOOTME and the
    // upload to the ports the settings name, then the jump.
    [AvaloniaFact]
    public void Commissioning_UploadsTheFileToTheBootLoader()
    {
        using var pty = new PtyPair();
        var bin = new byte[1500];
        new Random(3).NextBytes(bin);
        var file = TempFile("image.bin");
        File.WriteAllBytes(file, bin);
        int bootme = PtyPair.FreeUdpPort(), cmd = PtyPair.FreeUdpPort(), data = PtyPair.FreeUdpPort();
        Settings.Default.Comissioning_COM = pty.Host;
        Settings.Default.Comissioning_LastBSPFile = file;
        (Settings.Default.Comissioning_BootmePort, Settings.Default.Comissioning_CmdPort, Settings.Default.Comissioning_DataPort) = (bootme, cmd, data);
        var loader = new LegacyBootLoader { BootmePort = bootme, CommandPort = cmd, DataPort = data };

        var main = Start("comm.db").MainViewModel;
        main.Admin_ComissionLegacyAnalyzerCommand.Execute(null);
        var comm = Shown<LegacyComissionViewModel>(main.Focus);
        comm.StartCommand.Execute(null);
        Assert.True(comm.IsRunning);
        loader.Start(pty.Device);
        try
        {
            Until(() => !comm.IsRunning);
            Assert.True(loader.ImageComplete);
            Assert.Equal(bin, loader.Image);
            // The status message over the main window is acknowledged.
            Until(() => main.DialogViewModel is Zaldefen.Mvvm.Services.Dialog.DialogViewModel);
            var done = (Zaldefen.Mvvm.Services.Dialog.DialogViewModel)main.DialogViewModel;
            Assert.Contains("Deployment was succesful!", done.Lines);
            done.Close();
            Until(() => main.DialogViewModel is null);
        }
        finally
        {
            loader.Stop();
        }
    }
}
