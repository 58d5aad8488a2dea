/*
 * Manages one shared RAPI connection to a docked device for copying files to and from it.
 * OpenProtocol must succeed before GetFile or PushFile can be used.
 */
using Microsoft.EntityFrameworkCore;
using OpenNETCF.Desktop.Communication;
using System;
using System.IO;

namespace Zaldefen.Products.Tordenia.PmRemote.Services
{
    public static class ActiveSyncDeviceService
    {
        public static RAPI CommunicationProtocol { get; set; }

        /// <summary>
        /// Returns true if computer can communicate via active sync
        /// </summary>
        public static bool CanUse
        {
            get
            {
                // Replaces CommunicationProtocol with a new RAPI instance, so when no device is
                // present this getter throws instead of returning false.
                OpenProtocol();
                
                return CommunicationProtocol is not null && CommunicationProtocol.DevicePresent;
            }
        }

        /// <summary>
        /// Every call creates a fresh RAPI instance and connects it; it throws when no device is
        /// present.
        /// </summary>
        public static void OpenProtocol()
        {
            if (CommunicationProtocol?.Connected == true)
                CommunicationProtocol.Disconnect();
            CommunicationProtocol = new RAPI();
            if (CommunicationProtocol.DevicePresent)
            {
                CommunicationProtocol.Connect();
                return;
            }
            else
                throw new Exception("Could not connect to the remote device.");

        }

        /// <summary>
        /// Creates the local target folder first, then copies from the device path to the local
        /// path; RAPI takes the local name first.
        /// </summary>
        public static bool GetFile(string fromPath, string toPath)
        {
            DirectoryInfo dirInfo = new DirectoryInfo(Path.GetDirectoryName(toPath));
            if (!dirInfo.Exists)
            {
                dirInfo.Create();
            }

            // Returns false without copying when the connection is not open.
            if (CommunicationProtocol.Connected)
            {
                CommunicationProtocol.CopyFileFromDevice(toPath, fromPath);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Copies a local file to the device, overwriting any existing file, and turns any
        /// exception into false.
        /// </summary>
        public static bool PushFile(string fromPath, string toPath)
        {
            try
            {
                CommunicationProtocol.CopyFileToDevice(fromPath, toPath, true);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
