using System.Net.Sockets;

namespace Tordenia.Comm.TCP
{
    public class TCPFileConnectedClient
    {
        public TcpClient Client { get; set; }
        public NetworkStream Stream { get; }

        public TCPFileConnectedClient(TcpClient client)
        {
            Client = client;
            Stream = Client.GetStream();

        }

        ~TCPFileConnectedClient()
        {
            Stream.Dispose();
        }
    }
}
