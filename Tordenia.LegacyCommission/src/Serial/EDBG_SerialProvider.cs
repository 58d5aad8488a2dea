using Tordenia.LegacyCommission.Serial;
using System;
using System.IO.Ports;
using System.Threading;

namespace Tordenia.LegacyCommission.Serial
{
    /// <summary>
    /// Keeps track of the bootloader settings by buffering the serial output until a whole menu has
    /// been seen, and applies new settings through menu keystrokes.
    /// </summary>
    public class EDBG_SerialProvider : IDisposable
    {
        const string BEGINING_OF_MENU_STRING = "Ethernet Boot Loader Configuration:";
        /// <summary>
        /// A buffer counts as a complete menu once it has both the header and the word "flash". The
        /// copy-to-flash line supplies that word.
        /// </summary>
        const string ENDING_OF_MENU_STRING = "flash";

        public Serial_CommandHandler CMD_Handler { get; set; }
        public Action<EDBG_Device_Status> OnStatusChangeEvent { get; set; }

        //Want to specify the delegate for WRONG_BAUD only for the Serial_CommandHandler
        public Action OnWrongBaudDetected
        {
            get
            {
                return CMD_Handler.OnWrongBaudDetected;
            }
            set
            {
                CMD_Handler.OnWrongBaudDetected = value;
            }
        }

        public EDBG_Device_Status Status
        {
            get
            {
                return this._status;
            }
            set
            {
                this.Set_Status(value);
            }
        }
        /// <summary>
        /// A fixed static link-local address with DHCP off, so the device comes up at a known
        /// address on the 169.254/16 network.
        /// </summary>
        public EDBG_Device_Status Default_Status
        {
            get
            {
                return new EDBG_Device_Status()
                {
                    DHCP_Enabled = false,
                    Boot_Delay = 3,
                    IP_Address = "169.254.85.100",
                    Download_Image_To_Flash = true,
                    Subnet_Mask = "255.255.0.0"
                };
            }
        }
        public Mutex WriteMutex { get; set; } = new Mutex();

        private string buffer = "";
        private EDBG_Device_Status _status = new EDBG_Device_Status();
        public EDBG_SerialProvider(string comPort, int baudRate, int read_limit)
        {
            SerialPort port = new SerialPort(comPort, baudRate);
            this.CMD_Handler = new Serial_CommandHandler(port, baudRate, read_limit);
            this.CMD_Handler.OnSerialRetrieved += OnSerialRetrievedCallback;
        }
        /// <summary>
        /// Each command is followed by a pause so the device can redraw its menu before the next
        /// key arrives.
        /// </summary>
        private void Set_Status(EDBG_Device_Status stat)
        {
            //Remove the event listener here - so we dont trigger the event when we are setting things
            this.CMD_Handler.OnSerialRetrieved -= OnSerialRetrievedCallback;
            // The port's own handler would read the menus away before ReadStatus gets them.
            this.CMD_Handler.Serial_Port.DataReceived -= this.CMD_Handler.OnDataReceivedCallback;

            Set_DHCP(stat.DHCP_Enabled);
            Thread.Sleep(1000);
            Set_SaveToFlash(stat.Download_Image_To_Flash);
            Thread.Sleep(1000);
            Set_IP(stat.IP_Address);
            Thread.Sleep(1000);
            // Discards the echo collected so far, so that the final ReadStatus only sees output
            // from the subnet step onward.
            CMD_Handler.Serial_Port.ReadExisting();
            Set_Subnet_Mask(stat.Subnet_Mask);
            Thread.Sleep(1000);

            var toCheck = this.CMD_Handler.ReadStatus();
            // ReadStatus may return null here, and then the status just applied is kept, so the
            // DHCP and copy-to-flash toggles stay in step with the device.
            this.Set_Inner_Status(toCheck ?? stat);

            this.CMD_Handler.Serial_Port.DataReceived += this.CMD_Handler.OnDataReceivedCallback;
            this.CMD_Handler.OnSerialRetrieved += OnSerialRetrievedCallback;
        }
        private void Set_Inner_Status(EDBG_Device_Status stat)
        {
            this._status = stat;
            this.OnStatusChangeEvent?.Invoke(this._status);
        }

        /// <summary>
        /// DHCP and copy-to-flash are toggles, so a key is sent only when the setting differs from
        /// the last parsed status. A stale status would flip the wrong way.
        /// </summary>
        private void Set_DHCP(bool set)
        {
            if (this.Status.DHCP_Enabled != set)
                this.CMD_Handler.Send_DHCP_COMMAND();
        }
        private void Set_SaveToFlash(bool set)
        {
            if (this.Status.Download_Image_To_Flash != set)
                this.CMD_Handler.Send_CopyToFlashCommand();
        }
        private void Set_IP(string ip)
        {
            //Can always arbitrarily set this, no matter what it is set to(only time this is important, is when DHCP is turned off)
            this.CMD_Handler.Send_IP_Address(ip);
        }

        public void StartDownload()
        {
            CMD_Handler.Send_DownloadCommand();
        }
        private void Set_Subnet_Mask(string mask)
        {
            this.CMD_Handler.Send_Subnet_Mask_Command(mask);
        }
        public void Set_Defaults()
        {
            this.Status = this.Default_Status;
        }

        private void OnSerialRetrievedCallback(string serial_data)
        {
            this.buffer += serial_data;

            // The buffer is cleared only once a whole menu has been seen, whether or not it
            // parsed. Partial output keeps adding up until then.
            if (this.buffer.Contains(EDBG_SerialProvider.BEGINING_OF_MENU_STRING) && this.buffer.Contains(EDBG_SerialProvider.ENDING_OF_MENU_STRING))
            {
                if (EDBG_Device_Status.TryParse(this.buffer, out var status))
                {
                    this.WriteMutex.WaitOne();
                    this.Set_Inner_Status(status);
                    this.WriteMutex.ReleaseMutex();
                }

                this.buffer = "";
            }
        }

        public void Dispose()
        {
            this.CMD_Handler.Dispose();
        }

    }
}
