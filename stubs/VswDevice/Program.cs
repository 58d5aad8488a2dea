/*
 * Console start of the VSW stand-in: opens the device end of a serial link (a pty made by socat) and
 * answers until Ctrl+C or SIGTERM.
 *   VswDevice <port> [--no-meter]
 */
using System.Runtime.InteropServices;
using Stubs.VswDevice;

if (args.Length < 1)
{
    Console.Error.WriteLine("usage: VswDevice <port> [--no-meter]");
    return 2;
}
var device = new VswDevice { MeterInSocket = !args.Contains("--no-meter"), Log = Console.WriteLine };
device.Start(args[0]);
Console.WriteLine($"VSW stand-in on {args[0]}; Ctrl+C to stop.");
var done = new ManualResetEventSlim();
Console.CancelKeyPress += (_, e) => { e.Cancel = true; done.Set(); };
using var term = PosixSignalRegistration.Create(PosixSignal.SIGTERM, e => { e.Cancel = true; done.Set(); });
done.Wait();
device.Stop();
return 0;
