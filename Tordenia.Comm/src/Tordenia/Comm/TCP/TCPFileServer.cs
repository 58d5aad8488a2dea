using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Sockets;

namespace Tordenia.Comm.TCP
{
    using System.Data;
    using static Tordenia.Comm.TCP.FileSystemPacket;

    /// <summary>
    /// Methods to send a recive files 
    /// </summary>
    public class TCPFileServer : TCPServer<FileSystemPacket>
    {
        public TCPFileServer(int port) : base(port)
        {
        }

        /// <summary>
        /// Method that sends a file to the client
        /// </summary>
        /// <param name="clientID"></param>
        /// <param name="localFilePath">Location ON THIS COMPUTER Of file to send</param>
        /// <param name="remoteFilePath">Is the PATH on the COMPUTER WE ARE SENDING TO</param>
        public void SendFile(ushort clientID, string localFilePath, string remoteFilePath)
        {
            // Get file info
            FileInfo info = new FileInfo(localFilePath);

            using (MemoryStream mstream = new MemoryStream())
            {

                // Compress file and obtain length of file
                using (FileStream fstream = new FileStream(localFilePath, FileMode.Open, FileAccess.Read))
                using (GZipStream compress = new GZipStream(mstream, CompressionMode.Compress, true))
                {
                    fstream.CopyTo(compress);
                }

                long fileLength = mstream.Length;

                // 1. Send a Send File Packet
                FileSystemPacket sendFilePacket = new FileSystemPacket(FileServerPacketType.SendFile);
                sendFilePacket.Write(remoteFilePath);     // <-- The important part
                sendFilePacket.Write(fileLength);
                SendPacket(clientID, sendFilePacket);

                // 2. Send a bunch of data packets until all file is transferred
                int count = 0;
                mstream.Position = 0;
                while (count < fileLength)
                {
                    byte[] buffer = new byte[BasicPacket.PACKET_PAYLOAD_LENGTH];
                    var size = mstream.Read(buffer, 0, buffer.Length);

                    FileSystemPacket dataPacket = new FileSystemPacket(FileServerPacketType.Data);
                    dataPacket.Write(buffer.Take(size).ToArray());

                    SendPacket(clientID, dataPacket);
                    GetPacket(clientID);    // the client's ACK of this packet

                    count += size;
                }
            }

            // 3. Get a SUC or a NAK from client
            var response = GetPacket(clientID);
        }

        private void SendAck(ushort clientID)
        {
            FileSystemPacket ack = new FileSystemPacket(FileServerPacketType.ACK);
            ack.Init(ack.PacketType, null, 0);
            SendPacket(clientID, ack);
        }


        /// <summary>
        /// Method that requests for a file from the client
        /// </summary>
        /// <param name="clientID"></param>
        /// <param name="localFilePath">Where we want to place it on this machine</param>
        /// <param name="remoteFilePath">Where we want to get it from on client machine</param>
        public void GetFile(ushort clientID, string localFilePath, string remoteFilePath)
        {
            // 1. Send a Get File Packet
            FileSystemPacket getFilePacket = new FileSystemPacket(FileServerPacketType.GetFile);
            getFilePacket.Write(remoteFilePath);     // <-- The important part
            SendPacket(clientID, getFilePacket);

            NetworkStream nstream;
            lock (Clients) nstream = Clients[clientID].Stream;
            ClearReadBuffer(nstream);
            // 2. Get the length of file packet from client
            var response = GetPacket(nstream);
            long FileLength = response.GetLong();

            // 3. Get the file from the client
            long total = 0;
            using (FileStream fstream = File.Create(localFilePath))      //  Open a local file to write to
            using (MemoryStream mstream = new MemoryStream())
            {

                //write compressed file data to memory
                while (total < FileLength)
                {
                    FileSystemPacket filePacket = GetPacket(nstream);
                    var payload = filePacket.GetActualPayload();

                    mstream.Write(payload, 0, payload.Length);

                    total += filePacket.PayloadSize;
                }

                mstream.Position = 0;

                using (GZipStream file = new GZipStream(mstream, CompressionMode.Decompress, false))
                {
                    file.CopyTo(fstream);
                }

            }

        }

        /// <summary>
        /// Requests the names of the files in a directory on the client
        /// </summary>
        /// <param name="clientID"></param>
        /// <param name="directoryPath"></param>
        /// <returns>The full paths of the files, empty if the client refused</returns>
        public System.Collections.Generic.List<string> GetFileNames(ushort clientID, string directoryPath)
        {
            FileSystemPacket reqPacket = new FileSystemPacket(FileServerPacketType.GetFileNames);
            reqPacket.Init(reqPacket.PacketType, null, 0);   // just a flag

            var reader = new PacketReader(this, clientID);

            reqPacket.Write(directoryPath);
            SendPacket(clientID, reqPacket);

            NetworkStream nstream;
            lock (Clients) nstream = Clients[clientID].Stream;

            var response = reader.GetPacket();
            if (response.PacketType == (ushort)FileServerPacketType.NAK) return new System.Collections.Generic.List<string>();

            ushort N = reader.GetPacket().GetUshort();
            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();

            for (ushort i = 0; i < N; i++)
            {
                var namePacket = reader.GetPacket();
                if (namePacket.PacketType == (ushort)FileServerPacketType.NAK) throw new Exception("Error while client was sending file name...");

                string filename = namePacket.GetString();
                list.Add(System.IO.Path.Combine(directoryPath, filename));
            }

            return list;
        }

        public override void DisconnectClient(ushort clientID)
        {
            FileSystemPacket disPacket = new FileSystemPacket(FileServerPacketType.DIS);
            disPacket.Init(disPacket.PacketType, null, 0);
            SendPacket(clientID, disPacket);
            base.DisconnectClient(clientID);
        }
    }
}
