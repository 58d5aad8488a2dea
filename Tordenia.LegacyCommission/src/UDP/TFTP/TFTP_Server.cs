using Tordenia.LegacyCommission.UDP.EDBG;
using Tordenia.LegacyCommission.UDP.TFTP;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace Tordenia.LegacyCommission.UDP.TFTP
{
    /// <summary>
    /// Sends the image to the device's data port 1024 in lockstep, waiting for an ACK after each
    /// block, and then sends the jump command.
    /// </summary>
    public class TFTP_Server
    {
        public EDBG_CommandHandler CommandHandler { get; }
        public const UInt16 ACK_RESPONSE = 4;
        public string IP_Address { get; }
        private IPEndPoint IP_Endpoint_Data { get; }
        private UdpClient Client { get; }
        public const int DEFAULT_DATA_PORT = 1024;
        public const int DEFAULT_BUFFER_SIZE = 512;
        public const int ACK_RECEIVE_ATTEMPTS = 3;


        public TFTP_Server(string ipAddress, int commandPort = EDBG_CommandHandler.CMD_PORT, int dataPort = DEFAULT_DATA_PORT)
        {
            IP_Address = ipAddress;
            IP_Endpoint_Data = new IPEndPoint(IPAddress.Parse(ipAddress), dataPort);
            Client = new UdpClient();
            // This 3 s timeout, combined with ACK_RECEIVE_ATTEMPTS, means a block waits at most
            // about 9 s for its ACK.
            Client.Client.ReceiveTimeout = EDBG_CommandHandler.RECEIVE_TIMEOUT;

            CommandHandler = new EDBG_CommandHandler(Client, ipAddress, commandPort);
        }

        /// <summary>
        /// The order matters: the write request opens the transfer, the blocks follow, and the jump
        /// comes only after the last block is acknowledged.
        /// </summary>
        public void SendFile(FileInfo fInfo)
        {
            try
            {
                CommandHandler.Send_WriteRequest();

                StartSendingFile(fInfo);

                CommandHandler.Send_JMPCommand();
            }
            catch (Exception e)
            {
                throw new Exception("Errors when Trying to send File to Client: " + e.Message, e);
            }
        }
        /// <summary>
        /// Any exception becomes false, so callers only see success or failure and not the cause.
        /// </summary>
        public async Task<bool> SendFileAsync(FileInfo fInfo)
        {
            return await Task<bool>.Run(() =>
            {
                try
                {
                    this.SendFile(fInfo);
                    return true;
                }
                catch (Exception e)
                {
                    return false;
                }

            });
        }

        /// <summary>
        /// Only the first two bytes, taken big-endian, are checked against opcode 4. The block
        /// number in the ACK is not compared.
        /// </summary>
        private bool GetAck()
        {
            IPEndPoint endpoint = null;
            byte[] received = null;
            int attempts = 0;
            while (received == null && attempts < ACK_RECEIVE_ATTEMPTS)
            {
                try
                {
                    received = Client.Receive(ref endpoint);
                }
                catch
                {
                    received = null;
                    attempts++;
                }
            }
            if (attempts >= ACK_RECEIVE_ATTEMPTS)
            {
                throw new TimeoutException("Timeout while trying to Recieve an ACK during data transmission...");
            }

            var ACK_bytes = received.Take(2).ToArray();
            Array.Reverse(ACK_bytes);
            var ACK = BitConverter.ToUInt16(ACK_bytes);

            return ACK == ACK_RESPONSE;
        }
        /// <summary>
        /// The loop stops after the first block shorter than 512 bytes. If the file length is an
        /// exact multiple of 512, a final empty block is sent to mark the end.
        /// </summary>
        private void StartSendingFile(FileInfo fInfo)
        {
            using (FileStream fs = fInfo.OpenRead())
            {
                long totalRead = 0;

                byte[] readBuffer = new byte[DEFAULT_BUFFER_SIZE];
                int bytesRead = DEFAULT_BUFFER_SIZE;
                // Block numbers start at 1. A UInt16 wraps past 65535, which covers images up to
                // about 32 MB.
                UInt16 blockCount = 1;
                while (bytesRead >= DEFAULT_BUFFER_SIZE)
                {
                    bytesRead = fs.Read(readBuffer, 0, DEFAULT_BUFFER_SIZE);
                    totalRead += bytesRead;

                    Send_DataPacket(readBuffer.Take(bytesRead).ToArray(), blockCount);
                    blockCount++;

                    bool isOK = GetAck();
                    if (!isOK)
                        throw new Exception("ERROR!");
                }
            }
        }

        private void Send_DataPacket(byte[] buffer, UInt16 blockCount)
        {
            var packetData = TFTP_Packet.GenerateDataPacket(blockCount, buffer);
            var serialized = TFTP_Packet.Serialize_TFTP_Packet(packetData);

            this.Client.Send(serialized, serialized.Length, this.IP_Endpoint_Data);
        }
    }
}
