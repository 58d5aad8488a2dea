using System.Net.Sockets;

namespace Tordenia.Comm.TCP
{
    public class TCPClient<PacketType> where PacketType : BasicPacket, new()
    {
        private TcpClient Client { get; set; }
        private string serverAddress = "127.0.0.1";
        private int port = 8080;

        public TCPClient()
        {

        }

        public virtual void Connect(string ip, int serverPort)
        {
            serverAddress = ip;
            port = serverPort;

            try
            {
                Client = new(serverAddress, port);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.Message);
                throw;
            }
        }

        public virtual PacketType GetPacket()
        {
            NetworkStream stream = Client.GetStream();
            byte[] buffer = new byte[BasicPacket.PACKET_LENGTH];
            stream.ReadExactly(buffer, 0, BasicPacket.PACKET_LENGTH);

            PacketType packet = new PacketType();
            packet.Parse(buffer);

            return packet;
        }
        public virtual void SendPacket(PacketType packetToSend)
        {
            NetworkStream stream = Client.GetStream();
            byte[] buffer = packetToSend.RawPacket;
            stream.Write(buffer, 0, buffer.Length);
        }
    }
}
