using Tordenia.LegacyCommission.UDP.TFTP;
using FendaDor.UDP.Discovery;
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace Tordenia.LegacyCommission.UDP.EDBG
{
    /// <summary>
    /// Sends the write request and the jump on command port 980, using the UdpClient it shares with
    /// TFTP_Server.
    /// </summary>
    public class EDBG_CommandHandler
    {
        public const int RECEIVE_TIMEOUT = 3000; //3 second recieve timeout...
        public const int CMD_PORT = 980;
        private IPEndPoint IP_EndPoint_CMD { get; }
        public UdpClient Client { get; }

        public EDBG_CommandHandler(UdpClient client, string ipAddress, int commandPort = CMD_PORT)
        {
            IP_EndPoint_CMD = new IPEndPoint(IPAddress.Parse(ipAddress), commandPort);
            Client = client;
        }

        /// <summary>
        /// Keeps resending the jump until a reply is received, however many times that takes. The
        /// value of the reply is not checked.
        /// </summary>
        public void Send_JMPCommand()
        {
            var jmp_syn_packet_data = TordeniaLegacyDiscovery_Packet.ToByteArray(TordeniaLegacyDiscovery_Packet.Generate_JMP_Command());

            bool jumpResult = false;

            Client.Client.ReceiveTimeout = RECEIVE_TIMEOUT;
            while (!jumpResult)
            {
                try
                {
                    Client.Send(jmp_syn_packet_data, jmp_syn_packet_data.Length, IP_EndPoint_CMD);
                    GetAck();

                    jumpResult = true;
                }
                catch
                {
                    //Ignore the BAD jump...
                }
            }

            // Zero makes later receives on the shared socket wait with no timeout at all.
            Client.Client.ReceiveTimeout = 0;
        }
        /// <summary>
        /// Receive throws if no reply arrives within the socket's timeout; a reply that is not an
        /// ACK throws here instead.
        /// </summary>
        public void Send_WriteRequest()
        {
            var request = TFTP_Packet.GenerateRequest();
            var serialized = TFTP_Packet.Serialize_TFTP_Packet(request);

            Client.Send(serialized, serialized.Length, IP_EndPoint_CMD);

            bool ack = this.GetAck();
            if (!ack)
                throw new Exception("Did not get a good response from the EDBG Client...");
        }

        private bool GetAck()
        {
            IPEndPoint endpoint = null;
            var ACK_bytes = Client.Receive(ref endpoint).Take(2).ToArray();
            Array.Reverse(ACK_bytes);
            var ACK = BitConverter.ToUInt16(ACK_bytes);

            return ACK == TFTP_Server.ACK_RESPONSE;
        }
    }
}
