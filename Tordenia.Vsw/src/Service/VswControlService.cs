/*
 * Drives the device at 9600 baud on the port named in VSWComPort. Socket definitions load lazily
 * on first use of Configurations, from Configs/Zif_Definitions.json under the app data path; an
 * embedded resource is copied there when the file is missing. SetMeterform picks a definition and
 * sends its relay commands one by one, and the status methods send Set_Status or Get_Status. When
 * EmulateData is true, every public operation returns at once without touching the port, and the
 * two status queries return fixed values.
 */
using Tordenia.Vsw.Command;
using Tordenia.Vsw.Configuration;
using Tordenia.Comm;
using Tordenia.Comm.Serial;
using System.Reflection;
using System.Collections.Generic;
using System.IO;
using System;
using ObveDex.Services;

namespace Tordenia.Vsw.Service
{
    public static class VswControlService
    {
        private const int VSW_BAUD_RATE = 9600;
        private const int VSW_DATA_BITS = 8;
        private const string JSON_FILE_LOCATION = $@"Configs/Zif_Definitions.json";
        private const string DEFAULT_JSON_RESOURCE_NAME = $@"Tordenia.Vsw.Resources.ZifDefs.json";

        public static string VSWComPort { get; set; } = "COM1";
        public static bool EmulateData { get; set; } = false;

        private static ICommunicationInterface _commInterface;
        private static List<ZifSocketConfiguration> _configurations;

        public static List<ZifSocketConfiguration> Configurations
        {
            get
            {
                // A null result, from a missing resource or unparsable JSON, is not cached, so the
                // next access tries to load again.
                if (_configurations == null)
                {
                    _configurations = RetrieveConfigs();
                }
                return _configurations;
            }
        }

        private static List<ZifSocketConfiguration> RetrieveConfigs()
        {
            var appDataPath = AppDataRetrievalService.GetAppDataFilePath();
            var fullname = Path.Combine(appDataPath, JSON_FILE_LOCATION);
            var _zifConfigFile = new FileInfo(fullname);
            // The directory has to exist before File.Create can write the default copy.
            if (!_zifConfigFile.Directory.Exists)
            {
                _zifConfigFile.Directory.Create();
            }
            if (!_zifConfigFile.Exists)
            {
                var assembly = System.Reflection.Assembly.GetExecutingAssembly();
                var manifestResources = assembly.GetManifestResourceNames();
                // Every embedded resource name is listed on the console before the lookup.
                Console.WriteLine("Manifest Resources:");
                foreach (var resource in manifestResources)
                {
                    Console.WriteLine(resource);
                }

                using (var resourceStream = assembly.GetManifestResourceStream(DEFAULT_JSON_RESOURCE_NAME))
                {
                    if (resourceStream == null)
                    {
                        Console.WriteLine("Resource not found.");
                        return null;
                    }

                    using (var fileStream = File.Create(_zifConfigFile.FullName))
                    {
                        resourceStream.CopyTo(fileStream);
                    }
                }
            }
            return EzJsonService.ParseJsonFile<List<ZifSocketConfiguration>>(fullname);
        }

        public static void SetStatus(MeterStatus status)
        {
            if (EmulateData) { return; }
            // The reply is discarded, so this returns normally even when the device answers with
            // NAK.
            var command = new NewCommandRequest(Commands.Set_Status, new List<byte> { (byte)status });
            VswSimpleSerialService.SendCommandWithResponse(VSWComPort, VSW_BAUD_RATE, command);
        }

        public static void SetMeterform(string meterform, string serviceType)
        {
            if (EmulateData) { return; }
            if (!Configurations.Any(c => c.MeterForm == meterform))
            {
                throw new Exception($"ERROR: MeterForm {meterform} does not exist in configurations...");
            }

            var sockets = Configurations.Where(c => c.MeterForm == meterform);
            // Only the first space-separated word is matched, so "abc def" matches ServiceType
            // "abc". With no match, the form's first definition is used.
            var actualServiceType = serviceType.Split(" ")[0];
            ZifSocketConfiguration target;
            if (sockets.Any(c => c.ServiceType == actualServiceType))
            {
                target = sockets.First(c => c.ServiceType == actualServiceType);
            }
            else
            {
                target = sockets.First();
            }

            if (sockets != null)
            {
                var commands = ZifDefinitionVswCommandAdapter.AdaptRange(target);

                foreach (var command in commands)
                {
                    // Waits 100 ms before each request. The first error reply throws, and ports
                    // already set stay as sent.
                    Thread.Sleep(100);
                    var response = VswSimpleSerialService.SendCommandWithResponse(VSWComPort, VSW_BAUD_RATE, command);
                    if (response.HasError)
                    {

                        throw new Exception("ERROR: Issues Setting up the ZIF Socket.");
                    }
                }
            }
        }

        public static void SetActive()
        {
            SetStatus(MeterStatus.Active);
        }
        public static void SetInactive()
        {
            SetStatus(MeterStatus.Inactive);
        }

        public static byte GetStatus()
        {
            if (EmulateData) { return 0x00; }
            var command = new NewCommandRequest(Commands.Get_Status, new List<byte>());
            var response = VswSimpleSerialService.SendCommandWithResponse(VSWComPort, VSW_BAUD_RATE, command);
            // Data starts at reply index 4, the status byte. A short or NAK reply leaves Data
            // empty, and this indexing throws.
            return response.Data[0];
        }

        public static bool IsInValidTestStatus()
        {
            if (EmulateData) { return true; }
            var command = new NewCommandRequest(Commands.Get_Status, new List<byte>());
            var response = VswSimpleSerialService.SendCommandWithResponse(VSWComPort, VSW_BAUD_RATE, command);
            // Returns true only when bits 0 and 1 are both set: status 0x03 or 0x83 passes, while
            // 0x01 does not.
            if (response.ACTIVE && response.INSOCKET)
            {
                return true;
            }
            return false;
        }
    }
}
