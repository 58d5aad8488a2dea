using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;

namespace Tordenia.LegacyCommission.Serial
{
    /// <summary>
    /// Owns the serial port. It answers the bootloader's autoboot prompt to get into the menu, and
    /// counts incoming characters to detect a wrong baud rate.
    /// </summary>
    public class Serial_CommandHandler : IDisposable
    {
        public enum StartType
        {
            Space,
            Menu
        }

        public static List<int> BaudRates { get; } = new List<int>() { 38400, 57600 };

        public const int MAX_CHARS_BEFORE_FAILURE = 650;
        public int Read_Fail_Limit { get; set; } = MAX_CHARS_BEFORE_FAILURE;

        private bool hasSentMenu = false;
        private int charCount = 0;

        public SerialPort Serial_Port { get; set; }
        public Action<string> OnSerialRetrieved { get; set; }
        /// <summary>
        /// This is static, so every handler shares the prompt style that was detected last.
        /// </summary>
        public static StartType Start_Type { get; set; } = StartType.Space;
        public static int Default_BaudRate { get => BaudRates[0]; }
        public Action OnWrongBaudDetected { get; set; }

        public Serial_CommandHandler(SerialPort sp, int baudRate, int readLimit = MAX_CHARS_BEFORE_FAILURE)
        {
            //Give it a realisitc read limit, so we can be static, discovering the wrong baud rate...
            this.Read_Fail_Limit = readLimit;
            this.Serial_Port = sp;

            if (Serial_Port.IsOpen)
                Serial_Port.Close();

            Serial_Port.DataBits = 8;
            Serial_Port.StopBits = StopBits.One;
            Serial_Port.Parity = Parity.None;
            Serial_Port.BaudRate = baudRate;

            // Open throws if the port is missing or already in use.
            Serial_Port.Open();

            Serial_Port.DataReceived += OnDataReceivedCallback;
        }

        ///<summary>
        ///Reads out the device Info
        /// </summary>
        public EDBG_Device_Status ReadStatus()
        {
            var output = Serial_Port.ReadExisting();
            if (EDBG_Device_Status.TryParse(output, out var status))
            {
                return status;
            }

            return null;
        }

        public void Send_DownloadCommand()
        {
            Serial_Port.WriteLine("d");
        }
        public void Send_CopyToFlashCommand()
        {
            Serial_Port.WriteLine("c");
        }

        public void Send_MenuCommand()
        {
            switch (Start_Type)
            {
                case StartType.Space:
                    Serial_Port.WriteLine(" ");
                    Thread.Sleep(200);
                    break;
                case StartType.Menu:
                    Serial_Port.WriteLine("menu");
                    Thread.Sleep(200);
                    break;
            }
        }
        public void Send_DHCP_COMMAND()
        {
            Serial_Port.WriteLine("4");
        }
        /// <summary>
        /// This Commands first send a "1" meaning the IPAddress will be sent next - this is why the thread sleep is there, 
        /// before sending the toSet value
        /// </summary>
        public void Send_IP_Address(string toSet)
        {
            Serial_Port.Write("1");
            Thread.Sleep(100);
            Serial_Port.WriteLine(toSet);
        }
        public void Send_Subnet_Mask_Command(string toSet)
        {
            Serial_Port.Write("2");
            Thread.Sleep(100);
            Serial_Port.WriteLine(toSet);
        }
        public void Send_Boot_Delay_Command(int toSet)
        {
            Serial_Port.WriteLine("3");
            Thread.Sleep(10);
            Serial_Port.WriteLine(toSet.ToString());
        }

        /// <summary>
        /// Runs on a serial-port worker thread. Each chunk is checked for both prompt styles before
        /// it is forwarded.
        /// </summary>
        internal void OnDataReceivedCallback(object sender, SerialDataReceivedEventArgs e)
        {
            var ser = (SerialPort)sender;
            string received;
            // Dispose may close the port while a chunk is still being handed on (the device keeps
            // talking after the jump); nothing is left to read then.
            try
            {
                received = ser.ReadExisting();
            }
            catch (InvalidOperationException)
            {
                return;
            }

            if (received.Contains("SPACE"))
            {
                this.hasSentMenu = true;
                Serial_CommandHandler.Start_Type = StartType.Space;
                this.Send_MenuCommand();
            }
            else if (received.Contains("or type 'menu' to cancel"))
            {
                this.hasSentMenu = true;
                Serial_CommandHandler.Start_Type = StartType.Menu;
                this.Send_MenuCommand();
            }

            this.charCount += received.Count();
            // Without a recognised prompt, garbled output at the wrong baud rate eventually goes
            // past the limit. The callback then fires on every later chunk, not just once.
            if (this.charCount > Read_Fail_Limit && !this.hasSentMenu)
            {
                this.OnWrongBaudDetected?.Invoke();
            }

            this.OnSerialRetrieved?.Invoke(received);
        }

        public void Dispose()
        {
            this.Serial_Port.Close();
            this.Serial_Port.Dispose();
        }
    }
}
