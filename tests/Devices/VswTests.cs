using Stubs.VswDevice;
using Tordenia.Vsw.Service;

namespace Tests.Devices;

/// <summary>VSW ZIF socket through 008 over a pty link to the VSW stand-in.</summary>
[Collection("Devices")]
public class VswTests
{
    /// <summary>VswControlService copies its ZIF table to %AppData%/PRM/Configs; keep that in a temp folder.</summary>
    internal static void TempAppData()
    {
        if (Environment.GetEnvironmentVariable("XDG_CONFIG_HOME") is null)
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Directory.CreateTempSubdirectory("appdata").FullName);
    }

    internal static byte[] RelayBits(string form) =>
        VswControlService.Configurations.First(c => c.MeterForm == form).RelayDefs.Select(r => r.BitSet).ToArray();

    [Fact]
    public void Vsw_sets_meter_form_and_reports_status()
    {
        TempAppData();
        using var pty = new PtyPair();
        var device = new VswDevice();
        device.Start(pty.Device);
        try
        {
            VswControlService.VSWComPort = pty.Host;
            VswControlService.SetActive();
            VswControlService.SetMeterform("9", "");
            Assert.Equal(RelayBits("9"), device.Ports[..2]);
            Assert.Equal(0x03, VswControlService.GetStatus());
            Assert.True(VswControlService.IsInValidTestStatus());
            Assert.True(File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PRM", "Configs", "Zif_Definitions.json")));

            VswControlService.SetInactive();
            Assert.False(device.Active);
            Assert.False(VswControlService.IsInValidTestStatus());
        }
        finally { device.Stop(); }
    }

    /// <summary>The board's end of the link, answering each request 400 ms late.</summary>
    sealed class LateReplies(Stream link) : Zaldefen.Common.IO.WrapperStream(link)
    {
        public override void Write(byte[] buffer, int offset, int count) { Thread.Sleep(400); base.Write(buffer, offset, count); }
    }

    [Fact]
    public void Vsw_board_answering_late_still_reports_status()
    {
        TempAppData();
        using var pty = new PtyPair();
        using var port = new System.IO.Ports.SerialPort(pty.Device, 9600) { ReadTimeout = 200 };
        port.Open();
        var device = new VswDevice();
        device.Start(new LateReplies(port.BaseStream));
        try
        {
            VswControlService.VSWComPort = pty.Host;
            Assert.Equal(0x02, VswControlService.GetStatus());
        }
        finally { device.Stop(); }
    }

    [Fact]
    public void Vsw_refuses_unknown_form_and_empty_socket_while_emulation_needs_no_board()
    {
        TempAppData();
        using var pty = new PtyPair();
        var device = new VswDevice { MeterInSocket = false };
        device.Start(pty.Device);
        try
        {
            VswControlService.VSWComPort = pty.Host;
            Assert.Throws<Exception>(() => VswControlService.SetMeterform("99", ""));
            VswControlService.SetActive();
            Assert.False(VswControlService.IsInValidTestStatus());

            VswControlService.VSWComPort = "/nonexistent/tty";
            VswControlService.EmulateData = true;
            VswControlService.SetMeterform("99", "");
            Assert.True(VswControlService.IsInValidTestStatus());
        }
        finally
        {
            VswControlService.EmulateData = false;
            device.Stop();
        }
    }
}
