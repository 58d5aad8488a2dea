using System;
using System.IO.Ports;

namespace Tordenia.Comm.Serial
{
    /// <summary>
    /// Wrapper Class around .net serial port to allow main program to take in different types of communication
    /// </summary>
    public class SerialServer
    {
        public string COMPort { get; set; }
        public int BaudRate { get; set; }
        public int DataBits { get; set; }
        
        public StopBits StopBits { get; set; }

        public Parity Parity { get; set; }

        public bool Running { get; private set; }

        private SerialPort Port { get; set; }

        public SerialServer()
        {
            COMPort = "COM11";
            BaudRate = 9600;
            StopBits = StopBits.Two;
            DataBits = 8;
            Parity = Parity.None;
        }

        public SerialServer(string com_port,
            int baud_rate, StopBits stop_bits, int data_bits, Parity parity)
        {
            Setup(com_port, baud_rate, stop_bits, data_bits, parity);
        }

        public void Setup(string com_port,
            int baud_rate, StopBits stop_bits, int data_bits, Parity parity)
        {
            COMPort = com_port;
            BaudRate = baud_rate;
            StopBits = stop_bits;
            DataBits = data_bits;
            Parity = parity;
        }

        public void StartServer()
        {
            Port = new SerialPort(COMPort, BaudRate, Parity, DataBits, StopBits);
            Running = true;
            Port.Open();
        }

        public void StopServer()
        {
            Port.Close();
            Running = false;
            Port.Dispose();
        }
        
        public void HandleData(object sender, SerialDataReceivedEventArgs args)
        {
            string data = Port.ReadExisting();
            Console.WriteLine("Recieved: " + data);
        }

        public void SendData(string data)
        {
            if (Port is null) return;
            Port.Write(data);

        }

        public void SendLine(String data)
        {
            Port.WriteLine(data);
        }

        public string ReadData()
        {
            return Port.ReadExisting();
        }

        public String ReadLine()
        {
            return Port.ReadLine();
        }

        public String ReadTo(String till)
        {
            string data = "";
            if (Port.BytesToRead > 0)
            {
                data = Port.ReadTo(till);
            }
            return data;
        }
    }
}
