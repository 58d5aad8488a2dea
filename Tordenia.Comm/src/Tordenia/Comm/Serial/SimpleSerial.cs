using System.IO.Ports;

namespace Tordenia.Comm.Serial
{
    public static class SimpleSerial
    {
        public const int READ_ATTEMPTS = 256;

        public static System.Collections.Generic.IEnumerable<byte> SendDataWithResponse(string com_port, int baud_rate, System.Collections.Generic.IEnumerable<byte> data)
        {
            var read_data = new byte[READ_ATTEMPTS];
            var responseList = new System.Collections.Generic.List<byte>();
            using (var serial_port = new System.IO.Ports.SerialPort(com_port, baud_rate, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One))
            {
                try
                {
                    if (serial_port.IsOpen)
                    {
                        throw new System.Exception("Serial Port was already open!");
                    }

                    serial_port.Open();

                    serial_port.Write(data.ToArray(), 0, data.Count());
                    System.Threading.Thread.Sleep(150);
                    var read_byte = 0;

                    int count = 0;
                    bool read_check = false;
                    do
                    {
                        read_check = false;

                        if (serial_port.BytesToRead > 0)
                        {
                            read_byte = serial_port.BaseStream.ReadByte();
                            read_check = true;
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(150);
                        }

                        if ((read_byte != -1)&&read_check)
                        {
                            responseList.Add((byte)read_byte);
                        }
                        count++;

                        if (count > READ_ATTEMPTS)
                        {
                            throw new System.Exception("Error Reading Bytes...");
                        }

                    } while (read_byte != 'Z');
                }
                catch (System.Exception e)
                {
                    throw new System.Exception("Error while trying to send data.", e);
                }
                finally
                {
                    serial_port.Close();
                }
            }
            return responseList;
        }
    }
}
