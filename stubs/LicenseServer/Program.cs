/*
 * Console start of the licence-server stand-in: serves until Ctrl+C or SIGTERM.
 *   LicenseServer [port]      (default 8095, PmRemote's LicenseServer_Url setting)
 */
using Stubs.LicenseServer;

var port = args.Length > 0 ? int.Parse(args[0]) : 8095;
using var server = new LicenseServer(port) { Log = Console.WriteLine };
server.Start();
Console.WriteLine($"Licence server stand-in on {server.Prefix} (refuses every key); Ctrl+C to stop.");
var done = new ManualResetEventSlim();
Console.CancelKeyPress += (_, e) => { e.Cancel = true; done.Set(); };
using var term = System.Runtime.InteropServices.PosixSignalRegistration.Create(System.Runtime.InteropServices.PosixSignal.SIGTERM, e => { e.Cancel = true; done.Set(); });
done.Wait();
return 0;
