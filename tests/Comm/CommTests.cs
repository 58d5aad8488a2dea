using System.Net;
using System.Net.Sockets;
using System.Text;
using ObveDex.Products.LoadBox.Pm335V;
using Tordenia.Comm.TCP;
using Zaldefen.Common.IO;
using Zaldefen.Common.Net.Discovery;
using Zaldefen.Common.Net.SimpleIpc;

namespace Tests.Comm;

/* The comm library (005) and the SIPC/discovery parts of 006 it works with. */
public class CommTests
{
    static readonly TimeSpan Limit = TimeSpan.FromSeconds(10);

    /// <summary>Both ends of one TCP connection on 127.0.0.1.</summary>
    static (NetworkStream host, NetworkStream device) LoopbackPair()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var host = new TcpClient();
        host.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
        var device = listener.AcceptTcpClient();
        listener.Stop();
        return (host.GetStream(), device.GetStream());
    }

    static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    [Fact]
    public async Task Sipc_SimpleSerialServer_SendsRequest_AndReturnsDeviceResponse()
    {
        var (h, d) = LoopbackPair();
        // As PmRemote's serial connector joins them: SIPC lines over the CRC/ACK framed stream, both ends.
        Stream host = new LightWeightReliableStream(h), device = new LightWeightReliableStream(d);
        // The analyzer's side: read one request, answer it under the same tag.
        var answered = Task.Run(() =>
        {
            var req = new LineMessageReader(device).GetNextRequest();
            var rsp = new SipcResponse(0) { Headers = { { "ECHO", req.Method + ":" + req.Headers["KT"] } } };
            new LineMessageWriter(device).WriteResponse(rsp, req.Tag);
        });

        var server = new SimpleSerialServer(host);
        server.Start();
        var resp = await server.PrepareRequest("CALIBRATION_VERIFICATION.START_TEST")
                               .WithParameters(new Dictionary<string, string> { { "KT", "1.8" } })
                               .WithTimeout(5000)
                               .SendAsync().WaitAsync(Limit);

        await answered.WaitAsync(Limit);
        Assert.Equal((0, "CALIBRATION_VERIFICATION.START_TEST:1.8"), (resp.Code, resp.Headers["ECHO"]));
    }

    [Fact]
    public async Task Discovery_Pm335vLocator_FindsAdvertisedDevice_Once()
    {
        var locator = new Pm335vNetLocator { Port = FreePort() };
        var found = new TaskCompletionSource<NetworkDeviceAdvertisement>();
        locator.NewDeviceDiscovered += (_, d) => found.TrySetResult(d);
        var advert = new NetworkDeviceAdvertisement
        {
            SerialNumber = "335V-0042", SoftwareVersion = new Version(1, 2, 3), ProductCode = 7,
            ApiVersion = new Version(2, 1), IpAddress = IPAddress.Loopback, Port = 4545
        };
        var datagram = new MemoryStream();
        using (var w = new BinaryWriter(datagram, Encoding.UTF8, true))
        {
            w.Write(new byte[] { 0x80, 0x12, 0x80, 0x77, 0x88, 0x67 });   // noise, then the magic number
            advert.StoreBinaryStream(w);
        }

        locator.StartSearch();
        try
        {
            using var sender = new UdpClient();
            var until = DateTime.Now + Limit;
            // Repeat until the locator's socket is up; repeats of one advert count as one device.
            while (!found.Task.IsCompleted && DateTime.Now < until)
            {
                sender.Send(datagram.ToArray(), (int)datagram.Length, new IPEndPoint(IPAddress.Loopback, locator.Port));
                await Task.WhenAny(found.Task, Task.Delay(100));
            }
            sender.Send(datagram.ToArray(), (int)datagram.Length, new IPEndPoint(IPAddress.Loopback, locator.Port));
            await Task.Delay(200);

            var got = await found.Task.WaitAsync(TimeSpan.Zero);
            Assert.Equal(advert, got);
            Assert.Equal((IPAddress.Loopback, (ushort)4545), (got.IpAddress, got.Port));
            Assert.Single(locator.Devices);
        }
        finally
        {
            locator.StopSearch();
        }
    }

    [Fact]
    public async Task ReliableStream_NaksCorruptFrame_AndAcceptsTheResend()
    {
        var (raw, b) = LoopbackPair();
        raw.ReadTimeout = 5000;
        using var reliable = new LightWeightReliableStream(b);
        byte[] payload = Encoding.ASCII.GetBytes("PMXREQ");
        byte[] Frame(ushort crc) => [.. BitConverter.GetBytes(crc), .. BitConverter.GetBytes(payload.Length), .. payload];
        ushort good = reliable.ComputeChecksumFromByteArray(payload, 0, payload.Length);

        var read = Task.Run(() => { var buf = new byte[payload.Length]; reliable.ReadExactly(buf); return buf; });
        raw.Write(Frame((ushort)(good ^ 0x0101)));
        Assert.Equal(new[] { 0x40, 0xA5 }, new[] { raw.ReadByte(), raw.ReadByte() });   // NAK, bad CRC
        raw.Write(Frame(good));
        Assert.Equal(0x20, raw.ReadByte());                                              // ACK
        Assert.Equal(payload, await read.WaitAsync(Limit));
    }

    [Fact]
    public async Task ReliableStream_LineReaderGetsAShortMessage_AndAHangUpEndsTheRead()
    {
        var (h, d) = LoopbackPair();
        using var host = new LightWeightReliableStream(h);
        var device = new LightWeightReliableStream(d);
        // A line reader asks for a whole buffer; the peer sends one short line.
        var line = Task.Run(() => new StreamReader(host).ReadLine());
        device.Write("PMXRSP 0\r\n"u8);
        Assert.Equal("PMXRSP 0", await line.WaitAsync(Limit));

        // The peer hangs up: the next read fails instead of spinning on the ended stream.
        var read = Task.Run(() => host.ReadByte());
        d.Close();
        await Task.WhenAny(read, Task.Delay(Limit));
        Assert.True(read.IsFaulted);
    }

    // A server that is not there fails the connect, before TCPFileClient would start its read thread on no connection.
    [Fact]
    public void TcpClient_ConnectToNoServer_Throws()
    {
        Assert.Throws<SocketException>(() => new TCPClient<FileSystemPacket>().Connect("127.0.0.1", FreePort()));
    }

    // The analyzer's side (TCPFileClient) runs a thread that never ends; keeping the server referenced keeps
    // its connection open, so that thread stays blocked in a read rather than spinning on a closed socket.
    static readonly List<TCPFileServer> fileServers = [];

    [Fact]
    public async Task FileTransfer_ListsGetsAndSendsFiles_OverTcp()
    {
        var dir = Directory.CreateTempSubdirectory("fs").FullName;
        var remote = Directory.CreateDirectory(Path.Combine(dir, "analyzer")).FullName;
        var data = Enumerable.Range(0, 5000).Select(i => (byte)(i * 7)).ToArray();   // several 1 KiB packets
        File.WriteAllBytes(Path.Combine(remote, "db.sdf"), data);

        int port = FreePort();
        var server = new TCPFileServer(port);
        fileServers.Add(server);
        var connected = new TaskCompletionSource<ushort>();
        server.OnClientConnectEvt += (_, id) => connected.TrySetResult(id);
        server.StartServer();
        new TCPFileClient().Connect("127.0.0.1", port);
        ushort client = await connected.Task.WaitAsync(Limit);

        // The order PmRemote's NetworkedDbLocator uses: list and fetch, then send back.
        var work = Task.Run(() =>
        {
            var names = server.GetFileNames(client, remote);
            server.GetFile(client, Path.Combine(dir, "pulled.sdf"), Path.Combine(remote, "db.sdf"));
            server.SendFile(client, Path.Combine(dir, "pulled.sdf"), Path.Combine(remote, "pushed.sdf"));
            return names;
        });
        Assert.Equal(new[] { Path.Combine(remote, "db.sdf") }, await work.WaitAsync(Limit));
        Assert.Equal(data, File.ReadAllBytes(Path.Combine(dir, "pulled.sdf")));
        // SendFile returns at the client's SUC, sent once the file is written.
        Assert.Equal(data, File.ReadAllBytes(Path.Combine(remote, "pushed.sdf")));
        Directory.Delete(dir, true);
    }

    /// <summary>
    /// 005's analyzer side, taking 1 ms a packet as an analyzer slower than loopback does; its endless read
    /// thread is parked once the server has hung up (DIS) or the connection is reset, rather than spinning
    /// on the closed socket or ending the process.
    /// </summary>
    sealed class AnalyzerFileClient : TCPFileClient
    {
        public override FileSystemPacket GetPacket() { Thread.Sleep(1); return Park(() => base.GetPacket()); }
        public override void SendPacket(FileSystemPacket packet) => Park(() => { base.SendPacket(packet); return packet; });

        static FileSystemPacket Park(Func<FileSystemPacket> io)
        {
            try { var p = io(); if (p.FS_PacketType != FileSystemPacket.FileServerPacketType.DIS) return p; }
            catch (IOException) { }
            Thread.Sleep(Timeout.Infinite);
            return null!;
        }
    }

    // A push as NetworkedDbLocator.PushToAnalyzer and Dispose make it: 300 KB sent, then the server stopped;
    // the client's side has the whole file.
    [Fact]
    public async Task FileTransfer_PushThenDispose_LeavesTheWholeFileOnTheClient()
    {
        var dir = Directory.CreateTempSubdirectory("fs").FullName;
        var data = new byte[300 * 1024];
        new Random(21).NextBytes(data);
        File.WriteAllBytes(Path.Combine(dir, "db.sdf"), data);

        int port = FreePort();
        var server = new TCPFileServer(port);
        var connected = new TaskCompletionSource<ushort>();
        server.OnClientConnectEvt += (_, id) => connected.TrySetResult(id);
        server.StartServer();
        new AnalyzerFileClient().Connect("127.0.0.1", port);
        ushort client = await connected.Task.WaitAsync(Limit);

        await Task.Run(() => { server.SendFile(client, Path.Combine(dir, "db.sdf"), Path.Combine(dir, "pushed.sdf")); server.StopServer(); }).WaitAsync(Limit);
        Assert.Equal(data, File.ReadAllBytes(Path.Combine(dir, "pushed.sdf")));
        Directory.Delete(dir, true);
    }
}
