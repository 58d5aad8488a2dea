/*
 * Console start of the MT707 stand-in: opens the device end of a serial link (a pty made by socat) and
 * answers until Ctrl+C or SIGTERM.
 *   Mt707Device <port> [--meter-error <percent>]
 */
using System.IO.Ports;
using Stubs.Mt707Device;

if (args.Length < 1)
{
    Console.Error.WriteLine("usage: Mt707Device <port> [--meter-error <percent>]");
    return 2;
}
var device = new Mt707Device();
for (int i = 1; i + 1 < args.Length; i += 2)
    if (args[i] == "--meter-error")
        device.MeterErrorPercent = double.Parse(args[i + 1], System.Globalization.CultureInfo.InvariantCulture);
device.Log = Console.WriteLine;

using var port = new SerialPort(args[0], 9600, Parity.None, 8, StopBits.Two) { ReadTimeout = 200 };
port.Open();
device.Start(port.BaseStream);
Console.WriteLine($"MT707 stand-in on {args[0]}; Ctrl+C to stop.");
var done = new ManualResetEventSlim();
Console.CancelKeyPress += (_, e) => { e.Cancel = true; done.Set(); };
using var term = System.Runtime.InteropServices.PosixSignalRegistration.Create(System.Runtime.InteropServices.PosixSignal.SIGTERM, e => { e.Cancel = true; done.Set(); });
done.Wait();
device.Stop();
return 0;
