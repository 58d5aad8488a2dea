using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Linq;
using Zaldefen.Common.Collections;
using Tordenia.Comm.TCP;

namespace Tordenia.Comm
{
    public class FileTransferClient : StreamClient<FileSystemPacket>
    {
        public FileTransferClient(Stream stream) : base(stream)
        {
        }

        public void Run()
        {
            while (true)
            {
                HandlePacket(GetPacket());
            }
        }

        public void HandlePacket(FileSystemPacket packet)
        {
            switch (packet.FS_PacketType)
            {
                case FileSystemPacket.FileServerPacketType.SendFile:
                    Handle_SendFile(packet);
                    break;
                case FileSystemPacket.FileServerPacketType.GetFile:
                    Handle_GetFile(packet);
                    break;
                case FileSystemPacket.FileServerPacketType.GetFileNames:
                    Handle_GetFileNames(packet);
                    break;
                case FileSystemPacket.FileServerPacketType.Data:
                    break;
            }
        }

        private void Handle_GetFileNames(FileSystemPacket packet)
        {
        }

        public void Handle_SendFile(FileSystemPacket packet)
        {
            FileInfo fileName = new FileInfo(packet.GetString()); //get our local filename
            var size = packet.GetLong();

            using (FileStream file = fileName.Create())
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    int received = 0;
                    while (received < size)
                    {
                        var toProc = GetPacket();

                        var data = toProc.GetActualPayload();
                        var isize = toProc.PayloadSize;
                        if (isize > 0 && data != null)
                        {
                            try
                            {
                                ms.Write(data, 0, isize);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        SendACK();
                        received += isize;
                    }
                    using (var stream = new GZipStream(ms, CompressionMode.Decompress))
                    {
                        ms.Position = 0;
                        stream.CopyTo(file);
                    }
                }
            }
            SendSUC();
        }

        public void Handle_GetFile(FileSystemPacket packet)
        {
            string remotePath = packet.GetString();

            SendFile(remotePath);
        }

        public void SendFile(string localFilePath)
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
                FileSystemPacket psend = new FileSystemPacket(FileSystemPacket.FileServerPacketType.Data);

                psend.Write(toSend);

                SendPacket(psend);

                //send the file bytes

                int sent = 0;
                ms.Position = 0;
                while (sent < toSend)
                {
                    byte[] buffer = new byte[BasicPacket.PACKET_PAYLOAD_LENGTH];
                    var read = ms.Read(buffer, 0, buffer.Length);
                    FileSystemPacket toSendFile = new FileSystemPacket(FileSystemPacket.FileServerPacketType.Data);
                    toSendFile.Write(buffer.Take(read).ToArray());

                    SendPacket(toSendFile);
                    sent += read;
                }
            }
        }

        public void SendACK()
        {
            FileSystemPacket packet = new FileSystemPacket(FileSystemPacket.FileServerPacketType.ACK);
            packet.Init(packet.PacketType, null, 0);
            SendPacket(packet);
        }
        public void SendNAK()
        {
            FileSystemPacket packet = new FileSystemPacket(FileSystemPacket.FileServerPacketType.NAK);
            packet.Init(packet.PacketType, null, 0);
            SendPacket(packet);
        }
        public void SendSUC()
        {
            FileSystemPacket packet = new FileSystemPacket(FileSystemPacket.FileServerPacketType.SUC);
            packet.Init(packet.PacketType, null, 0);
            SendPacket(packet);
        }
    }

}
