using Stubs.LegacyBootLoader;
using Tordenia.LegacyCommission;

namespace Tests.Devices;

[Collection("Devices")]
public class LegacyCommissionTests
{
    // Boot-loader menu over serial, BOOTME, upload, jump; against the boot-loader stand-in.
    [Fact]
    public async Task Commissioning_sets_up_boot_loader_uploads_image_and_jumps()
    {
        using var pty = new PtyPair();
        var bin = new byte[1300];
        new Random(7).NextBytes(bin);
        var file = Path.Combine(Path.GetTempPath(), $"boot-{Guid.NewGuid():N}.bin");
        File.WriteAllBytes(file, bin);
        int bootme = PtyPair.FreeUdpPort(), cmd = PtyPair.FreeUdpPort(), data = PtyPair.FreeUdpPort();
        var finished = new TaskCompletionSource<bool>();
        // What the program and the device report, shown if the run does not finish.
        var log = new System.Collections.Concurrent.ConcurrentQueue<object>();
        var device = new LegacyBootLoader { BootmePort = bootme, CommandPort = cmd, DataPort = data, Log = log.Enqueue };
        using var facade = new LegacyComissionFacade(pty.Host, 38400, new FileInfo(file), ok => finished.TrySetResult(ok),
            log.Enqueue, 650, bootme, cmd, data);
        device.Start(pty.Device);
        try
        {
            await Task.WhenAny(finished.Task, Task.Delay(TimeSpan.FromSeconds(30)));
            Assert.True(finished.Task.IsCompleted && finished.Task.Result, string.Join(" | ", log));
            Assert.Equal(bin, device.Image);
            Assert.True(device.ImageComplete);
            Assert.False(device.Dhcp);
            Assert.True(device.CopyToFlash);
            Assert.Equal("169.254.85.100", device.IpAddress);
            Assert.Equal("255.255.0.0", device.SubnetMask);
        }
        finally
        {
            device.Stop();
            File.Delete(file);
        }
    }

    // Applying settings reads the menu back: the device's boot delay, which they leave alone, shows.
    [Fact]
    public async Task Applied_settings_are_read_back_from_the_boot_loader_menu()
    {
        using var pty = new PtyPair();
        var device = new LegacyBootLoader { CommandPort = PtyPair.FreeUdpPort(), DataPort = PtyPair.FreeUdpPort() };
        using var provider = new Tordenia.LegacyCommission.Serial.EDBG_SerialProvider(pty.Host, 38400, 650);
        var menu = new TaskCompletionSource();
        provider.OnStatusChangeEvent = _ => menu.TrySetResult();
        device.Start(pty.Device);
        try
        {
            await menu.Task.WaitAsync(TimeSpan.FromSeconds(10));
            provider.Set_Defaults();
            Assert.Equal((5, "255.255.0.0", false), (provider.Status.Boot_Delay, provider.Status.Subnet_Mask, provider.Status.DHCP_Enabled));
        }
        finally { device.Stop(); }
    }
}
