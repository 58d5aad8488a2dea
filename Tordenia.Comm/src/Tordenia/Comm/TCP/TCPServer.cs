using System.Net;
using System.Net.Sockets;

namespace Tordenia.Comm.TCP
{
    public class TCPServer<PacketType> where PacketType : BasicPacket, new()
    {
        public delegate void ClientConnectEvent(TcpClient client, ushort clientID);
        public ClientConnectEvent? OnClientConnectEvt;

        private TcpListener ServerListener { get; set; }
        public Dictionary<ushort, TCPFileConnectedClient> Clients { get; set; }
        private ushort CurrentID { get; set; }
        private IAsyncResult currentResult { get; set; }
        public bool AcceptMoreClients { get; set; } = true;
        private bool IsStopping { get; set; }

        private int port = 8080;

        public TCPServer(int _port)
        {
            Clients = new Dictionary<ushort, TCPFileConnectedClient>();
            CurrentID = 0;

            port = _port;
        }

        // ---Server Actions----------------
        public void StartServer()
        {
            IsStopping = false;
            ServerListener = null;

            ServerListener = new TcpListener(IPAddress.Any, port);
            ServerListener.Server.ReceiveBufferSize = 8192;
            ServerListener.Start();
            StartAcceptClients();
        }

        public void StopServer()
        {

            IsStopping = true;
            ServerListener.Stop();
            StopAcceptClients();
            DisconnectAllClients();
        }

        private ushort GetNextClientID()
        {
            var ret = CurrentID;
            while (Clients.ContainsKey(ret)) { ret++; }
            CurrentID = ret;
            CurrentID++;
            return ret;
        }


        // ---Client Receptions------------
        public void StartAcceptClients()
        {
            AcceptClients();
        }

        public void StopAcceptClients()
        {
            AcceptMoreClients = false;
        }

        private void AcceptClients()
        {
            try
            {
                currentResult = ServerListener.BeginAcceptTcpClient(new AsyncCallback(OnClientConnect), ServerListener);
            }
            catch (Exception)
            {
            }
        }

        public void OnClientConnect(IAsyncResult result)
        {
            if (IsStopping) return;

            TcpClient client = ((TcpListener)result.AsyncState).EndAcceptTcpClient(result);
            client.Client.ReceiveBufferSize = 1048576;
            client.Client.ReceiveBufferSize = 1048576;
            ushort ID;
            lock (Clients)
            {
                ID = GetNextClientID();
                Clients.Add(ID, new TCPFileConnectedClient(client));
            }

            OnClientConnectEvt?.Invoke(client, ID);

            if (AcceptMoreClients)
            {
                AcceptClients();
            }
        }


        public virtual void DisconnectClient(UInt16 clientID)
        {
            lock (Clients)
            {
                Clients[clientID].Client.Close();
                Clients.Remove(clientID);
            }
        }

        public virtual void DisconnectAllClients()
        {
            List<ushort> CurrentListOfClients;
            lock (Clients) { CurrentListOfClients = Clients.Keys.ToList(); }
            foreach (var ID in CurrentListOfClients)
            {
                DisconnectClient(ID);
            }
        }

        // ---Packet Handling--------------
        /// <summary>
        /// Send a packet
        /// </summary>
        /// <param name="clientID"></param>
        /// <param name="packetToSend"></param>
        public void SendPacket(ushort clientID, PacketType packetToSend)
        {

            NetworkStream stream;
            lock (Clients)
            {
                if (!Clients.ContainsKey(clientID))
                {
                    return;
                }

                stream = Clients[clientID].Stream;
            }
            byte[] buffer = packetToSend.RawPacket;
            stream.Write(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Read on a specified stream
        /// </summary>
        /// <param name="toReadFrom"></param>
        /// <returns>Recived Packet</returns>
        public PacketType GetPacket(System.IO.Stream toReadFrom)
        {
            byte[] buffer = new byte[BasicPacket.PACKET_LENGTH];
            toReadFrom.ReadExactly(buffer, 0, BasicPacket.PACKET_LENGTH);

            PacketType packet = new PacketType();
            packet.Parse(buffer);

            return packet;

        }

        /// <summary>
        /// Flushes the stream
        /// </summary>
        /// <param name="toReadFrom"></param>
        public void ClearReadBuffer(System.IO.Stream toReadFrom)
        {
            toReadFrom.Flush();
        }

        /// <summary>
        /// Retrieve packet from a client
        /// </summary>
        /// <param name="clientID">the client to read from</param>
        /// <returns>The packet recieved</returns>
        public PacketType GetPacket(ushort clientID)
        {
            NetworkStream stream;
            lock (Clients) { stream = Clients[clientID].Stream; }

            return GetPacket(stream);
        }

        // --------------------------------

        public class PacketReader
        {
            private TCPServer<PacketType> Server { get; set; }
            private ushort Client_ID { get; set; }

            public PacketReader(TCPServer<PacketType> server, ushort client_id)
            {
                this.Server = server;
                this.Client_ID = client_id;
            }

            public PacketType GetPacket()
            {
                return this.Server.GetPacket(Client_ID);
            }
        }
    }
}
