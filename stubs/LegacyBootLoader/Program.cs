/*
 * Console start of the boot-loader stand-in: opens the device end of a serial link (a pty made by socat),
 * binds its UDP command and data ports and runs until Ctrl+C or SIGTERM.
 *   LegacyBootLoader <port> [--bind 127.0.0.1] [--bootme-host 127.0.0.1] [--bootme-port 980]
 *                    [--cmd-port 980] [--data-port 1024] [--save <file>]
 */
using System.Net;
using System.Runtime.InteropServices;
using Stubs.LegacyBootLoader;

if (args.Length < 1)
{
    Console.Error.WriteLine("usage: LegacyBootLoader <port> [--bind ip] [--bootme-host ip] [--bootme-port n] [--cmd-port n] [--data-port n] [--save file]");
    return 2;
}
var device = new LegacyBootLoader { Log = Console.WriteLine };
string save = null;
for (int i = 1; i + 1 < args.Length; i += 2)
{
    string v = args[i + 1];
    switch (args[i])
    {
        case "--bind": device.BindAddress = IPAddress.Parse(v); break;
        case "--bootme-host": device.BootmeHost = IPAddress.Parse(v); break;
        case "--bootme-port": device.BootmePort = int.Parse(v); break;
        case "--cmd-port": device.CommandPort = int.Parse(v); break;
        case "--data-port": device.DataPort = int.Parse(v); break;
        case "--save": save = v; break;
    }
}
if (save != null)
    device.JumpReceived += () => { File.WriteAllBytes(save, device.Image); Console.WriteLine($"image saved to {save}"); };
device.Start(args[0]);
Console.WriteLine($"Boot-loader stand-in on {args[0]}, UDP {device.BindAddress}:{device.CommandPort}/{device.DataPort}; Ctrl+C to stop.");
var done = new ManualResetEventSlim();
Console.CancelKeyPress += (_, e) => { e.Cancel = true; done.Set(); };
using var term = PosixSignalRegistration.Create(PosixSignal.SIGTERM, e => { e.Cancel = true; done.Set(); });
done.Wait();
device.Stop();
return 0;
