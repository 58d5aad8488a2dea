using ObveDex.Hardware;
using Stubs.Mt707Device;
using Stubs.VswDevice;
using Tordenia.Products.TestBoard;

namespace Tests.Devices;

/// <summary>8121 test board = MT707 + VSW socket, each on its stand-in.</summary>
[Collection("Devices")]
public class TestBoard8121Tests
{
    [Fact]
    public void TestBoard8121_start_sets_socket_and_drive_and_stop_releases_both()
    {
        VswTests.TempAppData();
        using var mtPty = new PtyPair();
        using var vswPty = new PtyPair();
        var mt = new Mt707Device();
        var vsw = new VswDevice();
        mt.Start(mtPty.Device);
        vsw.Start(vswPty.Device);
        using var comm = Mt707Tests.Link(mtPty);
        try
        {
            var board = new Tordenia8121_Loadbox(comm, vswPty.Host);
            board.StartWFG(Mt707Tests.Drive(), 60, 0, "16", "");
            Assert.Equal(LoadboxStatus.On, board.Status);
            Assert.True(vsw.Active);
            Assert.Equal(VswTests.RelayBits("16"), vsw.Ports[..2]);
            Assert.Equal(new[] { true, true, false, true, true, false }, mt.Enabled);
            Assert.True(board.CheckConnectionGood());

            board.StopWFG();
            Assert.Equal(LoadboxStatus.Off, board.Status);
            Assert.False(vsw.Active);
            Assert.DoesNotContain(true, mt.Enabled);
        }
        finally
        {
            mt.Stop();
            vsw.Stop();
        }
    }
}
