using Tordenia.Comm;
using Tordenia.Comm.TCP;
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Sockets;

namespace Tordenia.Comm
{
    public class FileTransferServer : StreamServer<FileSystemPacket>
    {
        public FileTransferServer() : base()
        {
        }

        public void SendFile(ushort clientID, string localFilePath, string remoteFilePath)
        {
            FileInfo localFile = new FileInfo(localFilePath);
            using (MemoryStream ms = new MemoryStream())
            {
                // Compress the source file into memory.
                using (FileStream file = new FileStream(localFilePath, FileMode.Open, FileAccess.Read))
                using (var stream = new GZipStream(ms, CompressionMode.Compress, true))
                {
                    file.CopyTo(stream);
                }

                long toSend = ms.Length;
                FileSystemPacket psend = new FileSystemPacket(FileSystemPacket.FileServerPacketType.SendFile);
                psend.Write(remoteFilePath);
                
                psend.Write(toSend);

                SendPacket(clientID, psend);

                //send the file bytes

                int sent = 0;
                ms.Position = 0;
                while (sent < toSend)
                {
                    byte[] buffer = new byte[BasicPacket.PACKET_PAYLOAD_LENGTH];
                    var read = ms.Read(buffer, 0, buffer.Length);
                    FileSystemPacket toSendFile = new FileSystemPacket(FileSystemPacket.FileServerPacketType.Data);
                    toSendFile.Write(buffer.Take(read).ToArray());

                    SendPacket(clientID, toSendFile);
                    GetPacket(clientID);    // the client's ACK of this packet
                    sent += read;
                }

                var ret = GetPacket(clientID);  // the client's SUC
            }
        }

        private void SendAck(ushort clientID)
        {
            FileSystemPacket ack = new FileSystemPacket(FileSystemPacket.FileServerPacketType.ACK);
            ack.Init(ack.PacketType, null, 0);
            SendPacket(clientID, ack);
        }

        public void GetFile(ushort clientID, string localFilePath, string remoteFilePath)
        {
            FileSystemPacket psend = new FileSystemPacket(FileSystemPacket.FileServerPacketType.GetFile);

            psend.Write(remoteFilePath);

            SendPacket(clientID, psend);

            System.IO.Stream client = Clients[clientID];

            //receive the file size
            FileSystemPacket packet = GetPacket(client);
            var fileSize = packet.GetLong();

            Int64 received = 0;

            ClearReadBuffer(client);
            using (FileStream file = File.Create(localFilePath))
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    while (received < fileSize)
                    {
                        FileSystemPacket ret = GetPacket(client);


                        var toWrite = ret.GetActualPayload();
                        ms.Write(toWrite, 0, toWrite.Length);

                        received += ret.PayloadSize;
                    }
                    ms.Position = 0;
                    using (var stream = new GZipStream(ms, CompressionMode.Decompress, false))
                    {
                        stream.CopyTo(file);
                    }
                }
            }
        }


        public override void DisconnectClient(ushort clientID)
        {
            FileSystemPacket psend = new FileSystemPacket(FileSystemPacket.FileServerPacketType.DIS);
            psend.Init(psend.PacketType, null, 0);
            SendPacket(clientID, psend);

            base.DisconnectClient(clientID);

            //LEAVE READING THREAD UP TO CLIENT
        }
    }
}
