/*
 * Two linked pseudo terminals made by socat (which .ci/run installs): Host is the path the project's code
 * opens as its serial port, Device the path a stand-in opens. Also hands out free loopback UDP ports.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;

namespace Tests.Devices;

sealed class PtyPair : IDisposable
{
    readonly Process socat;
    readonly string dir;
    public string Host { get; }
    public string Device { get; }

    public PtyPair()
    {
        dir = Directory.CreateTempSubdirectory("pty").FullName;
        Host = Path.Combine(dir, "host");
        Device = Path.Combine(dir, "device");
        socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={Host} pty,raw,echo=0,link={Device}") { UseShellExecute = false });
        var until = DateTime.Now.AddSeconds(5);
        while (!File.Exists(Host) || !File.Exists(Device))
        {
            if (DateTime.Now > until || socat.HasExited) throw new TimeoutException("socat made no pty pair");
            Thread.Sleep(20);
        }
    }

    public static int FreeUdpPort()
    {
        using var u = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        return ((IPEndPoint)u.Client.LocalEndPoint).Port;
    }

    public void Dispose()
    {
        if (!socat.HasExited) { socat.Kill(); socat.WaitForExit(2000); }
        socat.Dispose();
        Directory.Delete(dir, true);
    }
}
