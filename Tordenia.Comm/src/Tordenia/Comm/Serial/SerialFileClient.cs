using System.IO.Ports;
using Tordenia.Comm.TCP;
using Tordenia.Comm.Serial;

namespace Tordenia.Comm.Serial
{
    public class SerialFileClient : FileTransferClient
    {
        public SerialFileClient(SerialPort sp) : base(sp.BaseStream)
        {

        }
    }
}
