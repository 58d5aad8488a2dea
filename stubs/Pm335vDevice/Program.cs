/*
 * Console start of the PM335V stand-in: listens for SIPC on TCP and advertises itself by UDP on
 * loopback until Ctrl+C or SIGTERM.
 *   Pm335vDevice [--tcp-port <port, 5335>] [--advert-port <port, 9001>] [--serial <text>]
 */
using Stubs.Pm335vDevice;

int tcpPort = 5335, advertPort = 9001;
string serial = null;
for (int i = 0; i + 1 < args.Length; i += 2)
{
    switch (args[i])
    {
        case "--tcp-port": tcpPort = int.Parse(args[i + 1]); break;
        case "--advert-port": advertPort = int.Parse(args[i + 1]); break;
        case "--serial": serial = args[i + 1]; break;
        default:
            Console.Error.WriteLine("usage: Pm335vDevice [--tcp-port <port>] [--advert-port <port>] [--serial <text>]");
            return 2;
    }
}
using var device = new Pm335vDevice { Log = Console.WriteLine };
if (serial != null)
    device.SerialNumber = serial;
device.Start(tcpPort, advertPort);
Console.WriteLine($"PM335V stand-in '{device.SerialNumber}' on 127.0.0.1:{device.TcpPort}, advertising to UDP 127.0.0.1:{advertPort}; Ctrl+C to stop.");
var done = new ManualResetEventSlim();
Console.CancelKeyPress += (_, e) => { e.Cancel = true; done.Set(); };
using var term = System.Runtime.InteropServices.PosixSignalRegistration.Create(System.Runtime.InteropServices.PosixSignal.SIGTERM, e => { e.Cancel = true; done.Set(); });
done.Wait();
return 0;
