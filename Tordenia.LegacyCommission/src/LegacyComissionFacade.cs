using Tordenia.LegacyCommission.Serial;
using Tordenia.LegacyCommission.UDP.Discovery;
using Tordenia.LegacyCommission.UDP.TFTP;
using Tordenia.LegacyCommission.UDP.EDBG;
using FendaDor.UDP.Discovery;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Tordenia.LegacyCommission
{
    /// <summary>
    /// Runs the whole sequence: serial setup, then the network announcement, then the image
    /// transfer. OnFinishCallback is raised once the transfer ends, whether it succeeded or failed.
    /// </summary>
    public class LegacyComissionFacade : IDisposable
    {
        public static List<int> BaudRates { get; } = new List<int>() { 38400, 57600 };


        private System.IO.FileInfo Bin_File { get; set; }
        private EDBG_SerialProvider eshell_provider { get; set; }
        // UDP ports: the local BOOTME listener, and the device's command and data ports.
        private int Command_Port { get; }
        private int Data_Port { get; }
        public BOOTME_DiscoveryService BOOTME_Service { get; set; }

        public Action<bool> OnFinishCallback { get; set; }
        public Action<object> OnStatusUpdateCallback { get; set; }

        //Want to specify the delegate for WRONG_BAUD only for the Serial_CommandHandler
        public Action OnWrongBaudDetected
        {
            get
            {
                return eshell_provider.OnWrongBaudDetected;
            }
            set
            {
                eshell_provider.OnWrongBaudDetected = value;
            }
        }


        //Only run the bootloader setup on the first status update
        private bool firstSerialStatus = true;

        /// <summary>
        /// readLimit is the number of serial characters allowed without seeing a menu prompt before
        /// OnWrongBaudDetected fires. bootmePort is the local UDP port the BOOTME is awaited on;
        /// commandPort and dataPort are the device's UDP ports for the request/jump and the data.
        /// </summary>
        public LegacyComissionFacade(string comPort, int baudRate, System.IO.FileInfo fInfo, Action<bool> onFinishCallback = null, Action<object> onStatusChange = null, int readLimit = Serial_CommandHandler.MAX_CHARS_BEFORE_FAILURE,
            int bootmePort = EDBG_CommandHandler.CMD_PORT, int commandPort = EDBG_CommandHandler.CMD_PORT, int dataPort = TFTP_Server.DEFAULT_DATA_PORT)
        {
            Command_Port = commandPort;
            Data_Port = dataPort;
            this.Bin_File = fInfo;

            eshell_provider = new EDBG_SerialProvider(comPort, baudRate, readLimit);
            eshell_provider.OnStatusChangeEvent += OnSerialStatusChanged;
            // Binding the BOOTME port (980 unless set) here means the constructor throws if another socket already holds
            // that port.
            BOOTME_Service = new BOOTME_DiscoveryService(bootmePort);

            this.OnStatusUpdateCallback += onStatusChange;
            this.OnFinishCallback += onFinishCallback;
        }
        /// <summary>
        /// Any status update may trigger this, but the flag makes the setup run only once. Later
        /// updates, including the one Set_Defaults raises, are ignored.
        /// </summary>
        private void OnSerialStatusChanged(EDBG_Device_Status status)
        {
            if (firstSerialStatus)
            {
                firstSerialStatus = false;

                this.OnStatusUpdateCallback?.Invoke("Setting up Bootloader Defaults...");
                // Defaults have to be written before the download starts, because "d" makes the
                // bootloader leave its menu.
                eshell_provider.Set_Defaults();

                this.OnStatusUpdateCallback?.Invoke("Starting BOOTME Download...");
                eshell_provider.StartDownload();

                // The listener is started only after download mode begins, so an announcement only
                // counts once the device is running with the new settings.
                Start_BOOTME_Network_Listener();
            }
        }

        private void Start_BOOTME_Network_Listener()
        {
            Task.Run(() => this.BOOTME_Service.StartListening(OnClientReceivedCallback));
        }

        /// <summary>
        /// The listener is stopped before sending so that repeated announcements cannot start a
        /// second transfer.
        /// </summary>
        public async Task OnClientReceivedCallback(BOOTME_Device device)
        {
            try
            {
                //We are finished...
                BOOTME_Service.StopListening();

                this.OnStatusUpdateCallback?.Invoke("Client connected, sending BSP...");
                await Send_Bin(device);
            }
            catch (Exception e)
            {
                //If we cant upload the bin, we are finished and it failed
                this.OnStatusUpdateCallback?.Invoke("ERROR: " + e.Message);
                this.OnFinishCallback?.Invoke(false);
                return;
            }
        }

        /// <summary>
        /// Every path here ends in DoFinish. A failed send reports false instead of throwing.
        /// </summary>
        public async Task Send_Bin(BOOTME_Device device)
        {
            try
            {
                TFTP_Server server = new TFTP_Server(device.IP_Address.ToString(), Command_Port, Data_Port);
                if (!await server.SendFileAsync(this.Bin_File))
                {
                    DoFinish("ERROR: Issues sending the BSP down to the analyzer...", false);
                    return;

                }
                DoFinish("FINISHED: Successful", true);
            }
            catch (Exception e)
            {
                DoFinish("ERROR: " + e.Message, false);
            }
        }
        private void DoFinish(string statusMessage, bool success)
        {
            this.OnStatusUpdateCallback?.Invoke(statusMessage);
            this.OnFinishCallback?.Invoke(success);
        }
        public void Dispose()
        {
            this.eshell_provider.Dispose();
            this.BOOTME_Service.Dispose();
        }
    }

}
