/*
 * Command-line options, parsed by ResourceLocator (CommandLineParser). IOptions holds what every
 * run reads: the lowest EF Core log level traced (--debug-sql). IDebugOptions holds the debug
 * switches: sensitive SQL logging, the XML MSM importer, a PM3302 reached over TCP, the analyzer
 * emulation and its virtual CT burden.
 */
using CommandLine;
using Microsoft.Extensions.Logging;

namespace Zaldefen.Products.Tordenia.PmRemote.Properties
{
    public interface IOptions
    {
        LogLevel DebugSQL { get; }
    }

    public interface IDebugOptions
    {
        bool DebugSensitiveSQL { get; }
        bool UseXmlMsmImport { get; }
        string Connect3302IpAddress { get; }
        int Connect3302IpPort { get; }
        bool EmulateAnalyzerComms { get; }
        bool EnableVirtualCtBurdenAdd { get; }
    }

    public class Options : IOptions, IDebugOptions
    {
        [Option("debug-sql", Default = LogLevel.None, HelpText = "Trace EF Core messages at or above this level (Trace, Debug, Information, Warning, Error, Critical, None).")]
        public LogLevel DebugSQL { get; set; }

        [Option("debug-sensitive-sql", HelpText = "Log SQL with its parameter values.")]
        public bool DebugSensitiveSQL { get; set; }

        [Option("xml-msm-import", HelpText = "Import legacy MSM data from XML files instead of .sdf databases.")]
        public bool UseXmlMsmImport { get; set; }

        [Option("analyzer-ip", HelpText = "Connect to the PM3302 analyzer over TCP at this address.")]
        public string Connect3302IpAddress { get; set; }

        [Option("analyzer-port", Default = 9001, HelpText = "TCP port of the PM3302 analyzer (with --analyzer-ip).")]
        public int Connect3302IpPort { get; set; }

        [Option("emulate-analyzer", HelpText = "Emulate the PM3302 analyzer, the lab load box and the VSW.")]
        public bool EmulateAnalyzerComms { get; set; }

        [Option("virtual-ct-burden", HelpText = "With --emulate-analyzer: the emulated analyzer offers CT burden add.")]
        public bool EnableVirtualCtBurdenAdd { get; set; }
    }
}
