using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Headless.XUnit;
using ObveDex.Products.LoadBox.Apps.Configurator.ViewModels;
using ObveDex.Products.LoadBox.Model;
using ObveDex.Products.LoadBox.Pm335V;
using Stubs.Pm335vDevice;
using Zaldefen.Common.Net.SimpleIpc;
using Zaldefen.Mvvm.Services.Dialog;
using RunMode = ObveDex.Products.LoadBox.Apps.Configurator.ViewModels.VcControlViewModel.RunMode;

namespace Tests.Configurator;

/// <summary>
/// The LoadBox Configurator through 020's view models, against the PM335V stand-in on loopback.
/// One class, so its tests run one after another (the finder binds the discovery port 9001).
/// </summary>
public class ConfiguratorTests
{
    static async Task Until(Func<bool> done, int ms = 8000)
    {
        var sw = Stopwatch.StartNew();
        while (!done())
        {
            if (sw.ElapsedMilliseconds > ms)
                throw new TimeoutException();
            await Task.Delay(20);
        }
    }

    /// <summary>
    /// Starts the stand-in and opens the box as MainWindowViewModel.Connection_Confirmed does (without
    /// the finder), with a main window for the dialogs, as App sets up.
    /// </summary>
    static async Task<(Pm335vDevice Dev, Pm335vAdminClient Admin, LoadBoxViewModel Box, Window Main, Func<Task<string>> NextMessage)> Open()
    {
        var (main, nextMessage) = MainWindowWithMessages();
        var dev = new Pm335vDevice();
        dev.Start(0, 0);
        var tcp = new TcpClient();
        tcp.Connect(IPAddress.Loopback, dev.TcpPort);
        var link = new BidiSipcClient.Builder(tcp.GetStream())
        {
            AllowMultipleOutgoingRequests = false,
            AcknowledgeTimeout = TimeSpan.FromSeconds(10),
            DefaultRequestTimeout = TimeSpan.FromSeconds(10)
        }.Build();
        link.Disposed += (_, __) => tcp.Dispose();
        link.Open(0);
        var admin = new Pm335vAdminClient(link);
        var box = new LoadBoxViewModel(admin);
        await box.InitializeDataAsync();
        return (dev, admin, box, main, nextMessage);
    }

    /// <summary>A main window for the dialog service; returns a function that closes the next message and gives its text.</summary>
    static (Window, Func<Task<string>>) MainWindowWithMessages()
    {
        var main = new Window();
        ((IClassicDesktopStyleApplicationLifetime)Application.Current!.ApplicationLifetime!).MainWindow = main;
        main.Show();
        return (main, async () =>
        {
            DialogViewModel msg = null;
            await Until(() => (msg = main.OwnedWindows.Select(w => w.DataContext).OfType<DialogViewModel>().FirstOrDefault(d => !d.IsClosed)) != null);
            msg.Close();
            return string.Join("\n", msg.Lines);
        });
    }

    static IDisposable Disposable(Action a) => new Zaldefen.Common.Util.DisposeHandle(a);

    [AvaloniaFact]
    public async Task FindsTheBoxConnects_AndDisconnectOrLostLinkReturnsToTheFinder()
    {
        using var dev = new Pm335vDevice { SerialNumber = "P335V0777", AdvertInterval = TimeSpan.FromMilliseconds(200) };
        dev.Start();
        var (window, _) = MainWindowWithMessages();
        var main = new MainWindowViewModel();
        try
        {
            foreach (var dropLink in new[] { false, true })
            {
                var finder = Assert.IsType<LoadBoxConnectorViewModel>(main.Focus);
                Assert.False(main.DisconnectCommand.CanExecute(null));
                await Until(() => finder.Devices.Count > 0);
                finder.Devices.Selection = finder.Devices[0];
                Assert.Equal("P335V0777", finder.Devices.Selection.SerialNumber);
                finder.ConfirmCommand.Execute(null);

                await Until(() => main.Focus is LoadBoxViewModel, 15000);
                var box = (LoadBoxViewModel)main.Focus;
                await Until(() => box.DeviceInfo.SerialNumber == "P335V0777");
                await Until(() => main.DisconnectCommand.CanExecute(null));

                if (dropLink)
                    dev.DropConnections();
                else
                    main.DisconnectCommand.Execute(null);
                await Until(() => main.Focus is LoadBoxConnectorViewModel);
            }
        }
        finally
        {
            main.Dispose();
            window.Close();
            // The finder's UDP socket closes on its 2 s receive timeout.
            await Task.Delay(2500);
        }
    }

    [AvaloniaFact]
    public async Task DeviceInfoReadAndSaved_FirmwareAndFpgaImageUploaded()
    {
        var (dev, admin, box, main, nextMessage) = await Open();
        var dir = Directory.CreateTempSubdirectory();
        try
        {
            var info = box.DeviceInfo;
            Assert.Equal(("P335V0001", "335V", new Version(1, 4, 2)), (info.SerialNumber, info.Model.Selection, info.SoftwareVersion));
            info.SerialNumber = "P335V0042";
            info.ManufactureDate = new DateTime(2024, 2, 29);
            await info.SaveAsync();
            Assert.Equal(("P335V0042", new DateTime(2024, 2, 29)), (dev.SerialNumber, dev.ManufactureDate));
            Assert.Equal("P335V0042", info.SerialNumber);

            // UploadFirmwareCommand asks for the file in a dialog, then calls this.
            var fw = Path.Combine(dir.FullName, "fw.bin");
            File.WriteAllBytes(fw, Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray());
            Assert.True(admin.UploadDeviceFirmware(new FileInfo(fw)));
            Assert.Equal(File.ReadAllBytes(fw), dev.Firmware);

            var fpga = box.FirmwareManagement;
            Assert.Equal((0, true), (fpga.FpgaImageBanks.ActiveHeaderIndex, fpga.FpgaImageBanks[1] == null));
            var img = Path.Combine(dir.FullName, "top.rbf");
            File.WriteAllText(img, "bitstream...\nDate: Tue Mar 05 14:02:11 2024\n");
            fpga.ImageFile = new FileInfo(img);
            (fpga.Label, fpga.Version, fpga.CompileDate) = ("release", "2.3.1", new DateTime(2024, 3, 5));
            Assert.True(fpga.UpdateFpgaImageCommand.CanExecute(null));
            var upload = fpga.UpdateFpgaImageAsync();
            Assert.StartsWith("Update successful.", await nextMessage());
            await upload;

            await fpga.RefreshFpgaInformationAsync();
            var bank = fpga.FpgaImageBanks[1];
            Assert.Equal(("release", new Version(2, 3, 1, 0), (int)new FileInfo(img).Length, new DateTimeOffset(2024, 3, 5, 0, 0, 0, TimeSpan.Zero)),
                (bank.Label, bank.Version, bank.Size, bank.CompileDate));
            var validate = fpga.ValidateImageAsync(1);
            Assert.Contains("validated successfully", await nextMessage());
            await validate;
        }
        finally
        {
            main.Close();
            box.Dispose();
            dev.Dispose();
            dir.Delete(true);
        }
    }

    [AvaloniaFact]
    public async Task PowerAndBatteryPolled()
    {
        var (dev, _, box, main, _) = await Open();
        using var _main = Disposable(main.Close);
        using var _dev = dev;
        using var _box = box;
        var power = box.PowerManagement;
        // What the poll timer runs: the first poll reads the battery info, later ones its status.
        power.UpdateBatteryStatus();
        Assert.True(power.IsConnected);
        Assert.Equal(("Cellpower", "CP-2S2P-52", 5.2), (power.MfgName, power.Model, power.DesignCapacity));
        Assert.True(power.Discharging);
        Assert.Equal(0.35, power.Current, 3);
        Assert.Equal(0.0, power.VoltageMain);

        // Shown, the pass-through state and its buttons follow the command on the UI thread.
        main.Content = new ObveDex.Products.LoadBox.Apps.Configurator.Views.VcControlView { DataContext = box.VcControl };
        await box.VcControl.EnablePassthroughAsync();
        Assert.True(box.VcControl.DisablePassthroughCommand.CanExecute(null));
        power.UpdateBatteryStatus();
        Assert.Equal(0.40, power.Current, 3);
        Assert.Equal(12.0, power.VoltageMain);
        Assert.InRange(power.ChargePercent, 80, 90);
    }

    [AvaloniaFact]
    public async Task BurdenAndWfgStartSetStop_WithReadback()
    {
        var (dev, admin, box, main, _) = await Open();
        try
        {
            var vc = box.VcControl;
            Assert.Equal(RunMode.Avaliable, vc.Mode);
            var burden = vc.BurdenControl;
            Assert.Equal(new[] { 0.1, 0.2, 0.5, 0.9, 1.8, 4.0, 8.0 }, burden.AvailableBurdenValues);
            (burden.SelectChannelA, burden.SelectChannelB) = (false, true);
            burden.Run(0, 0.5);
            burden.UpdateBurdenStatus();
            Assert.Equal((BurdenChannel.IB, 0.5, RunMode.BurdenAdd), (burden.Status, burden.AddBurden, vc.Mode));
            burden.Run(200, 1.8);
            await Task.Delay(600);
            burden.UpdateBurdenStatus();
            Assert.Equal((BurdenChannel.OFF, RunMode.Avaliable), (burden.Status, vc.Mode));
            // An untimed run started before a timed run's stop keeps running.
            burden.Run(200, 1.8);
            burden.Run(0, 0.9);
            await Task.Delay(600);
            burden.UpdateBurdenStatus();
            Assert.Equal((BurdenChannel.IB, 0.9, RunMode.BurdenAdd), (burden.Status, burden.AddBurden, vc.Mode));
            burden.Stop();

            var wfg = vc.WfgControl;
            await Until(() => wfg.VoltageModes.Count == 3 && wfg.VWaveforms.Phase2.Count == 5);
            Assert.Equal(285 * 1.1, wfg.VMax.Phase1, 6);
            wfg.VWaveforms.Phase2.Selection = wfg.VWaveforms.Phase2.First(w => w.Name == "PEAKED");
            wfg.Frequency = 50;
            await wfg.StartWfgAsync();
            Assert.Equal((true, RunMode.WFG), (wfg.IsRunning, vc.Mode));
            Assert.Equal("PEAKED", admin.GetWaveforms().VoltageWaveforms.Phase2);

            wfg.InputVoltage.Phase1.Magnitude = 230;
            wfg.InputCurrent.Phase3.Phase = 250;
            await wfg.SetWfgAsync();
            wfg.UpdateWfgStatus();
            Assert.Equal((230.0, 120.0, 250.0), (wfg.DriveVoltage.Phase1.Magnitude, wfg.DriveVoltage.Phase2.Magnitude, wfg.DriveCurrent.Phase3.Phase));

            await wfg.StopWfgAsync();
            Assert.Equal((false, 0.0, RunMode.Avaliable), (wfg.IsRunning, wfg.DriveVoltage.Phase1.Magnitude, vc.Mode));
        }
        finally
        {
            main.Close();
            box.Dispose();
            dev.Dispose();
        }
    }

    [AvaloniaFact]
    public async Task CalibrationLoadedEditedSavedAndReset()
    {
        var (dev, admin, box, main, _) = await Open();
        using var _main = Disposable(main.Close);
        using var _dev = dev;
        using var _box = box;
        var cal = box.WfgCalibration;
        await Until(() => cal.IsLoaded && cal.Voltages.Count == 2 && cal.Currents.Count == 2);
        Assert.Equal(295, cal.Voltages[0].Phase3.Point.Magnitude);

        cal.Voltages[0].Phase1.Point.Magnitude = 301.5;
        cal.Voltages[0].SyncToPhase1();
        cal.FrequencyCalibration.NcoFrequencyMhz = 19.7;
        Assert.True(cal.SaveCommand.CanExecute(null));
        await cal.SaveAsync();
        var stored = admin.GetWfgCalibration();
        Assert.Equal((301.5, 19.7, 2), (stored.Voltages[0].Phase3.Point.Magnitude, stored.FrequencyCalibration.NcoFrequencyMhz, stored.Currents.Count));

        await Task.Run(cal.FactoryResetCal);
        await Until(() => cal.Voltages.Count == 2 && cal.Voltages[0].Phase3.Point.Magnitude == 295);
        Assert.Equal(19.661, cal.FrequencyCalibration.NcoFrequencyMhz);

        cal.SetDefaultPm335v();
        await Until(() => cal.Currents.Count == 2);
        Assert.Equal((-1.67, false), (cal.Currents[1].Phase2.Point.Phase, cal.Voltages[1].Phase1.Limits.IsEnabled));
    }

    [AvaloniaFact]
    public async Task SerialConsoleOnAPseudoTerminal()
    {
        var dir = Directory.CreateTempSubdirectory();
        string ours = Path.Combine(dir.FullName, "console"), theirs = Path.Combine(dir.FullName, "device");
        using var socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={ours} pty,raw,echo=0,link={theirs}"))!;
        var con = new SerialConsoleViewModel();
        try
        {
            await Until(() => File.Exists(ours) && File.Exists(theirs), 5000);
            con.SerialPorts.Add(ours);
            con.SerialPorts.Selection = ours;
            con.ConnectCommand.Execute(null);
            Assert.True(con.IsConnected);

            using var device = new FileStream(theirs, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            device.Write("boot ok\n"u8);
            await Until(() => con.DisplayText.Any(l => l.Item1 == SerialConsoleViewModel.MessageType.RECIEVE && l.Item2 == "boot ok"));

            con.InputBuffer = "status";
            con.SendCommand.Execute(null);
            var buf = new byte[7];
            int n = 0;
            await Task.Run(() => { while (n < 7) n += device.Read(buf, n, 7 - n); }).WaitAsync(TimeSpan.FromSeconds(5));
            Assert.Equal("status\n", System.Text.Encoding.ASCII.GetString(buf));
            Assert.Contains(Tuple.Create(SerialConsoleViewModel.MessageType.TRANSMIT, "status"), con.DisplayText);

            con.ClearCommand.Execute(null);
            Assert.Empty(con.DisplayText);
            con.DisconnectCommand.Execute(null);
            Assert.False(con.IsConnected);
        }
        finally
        {
            con.Dispose();
            socat.Kill();
            dir.Delete(true);
        }
    }
}
