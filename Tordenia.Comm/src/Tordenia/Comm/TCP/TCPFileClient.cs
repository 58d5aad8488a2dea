using System.Net.Sockets;
using Tordenia.Comm.TCP;
using System.IO.Compression;
using System.Linq;
using System;
using System.Threading;
using System.IO;
using static Tordenia.Comm.TCP.FileSystemPacket;

namespace Tordenia.Comm.TCP
{
    public class TCPFileClient : TCPClient<FileSystemPacket>
    {
        public override void Connect(string ip, int serverPort)
        {
            base.Connect(ip, serverPort);

            Thread thread = new Thread(new ThreadStart(Run));
            thread.Start(); // Begin the thread running
        }

        public void Run()
        {
            while (true)
            {
                FileSystemPacket received = GetPacket();
                HandlePacket(received);
            }
        }

        public void HandlePacket(FileSystemPacket packet)
        {

            switch (packet.FS_PacketType)
            {
                case FileServerPacketType.SendFile:
                    Handle_SendFile(packet);
                    break;
                case FileServerPacketType.GetFile:
                    Handle_GetFile(packet);
                    break;
                case FileServerPacketType.GetFileNames:
                    Handle_GetFileNames(packet);
                    break;
                default:
                    break;
            }
        }

        public void Handle_SendFile(FileSystemPacket packet)
        {
            //get file path for new file
            string path = packet.GetString();
            long fileLength = packet.GetLong();
            FileInfo info = new FileInfo(path);

            using (var fstream = info.Create())
            using (MemoryStream mstream = new MemoryStream())
            {
                //write compressed file data to memory
                int count = 0;
                while (count < fileLength)
                {
                    FileSystemPacket filePacket = GetPacket();
                    var payload = filePacket.GetActualPayload();
                    ushort size = filePacket.PayloadSize;

                    if (size > 0 && payload != null)
                    {
                        try
                        {
                            mstream.Write(payload, 0, size);
                        }
                        catch (Exception)
                        {
                            // error writing data
                        }
                    }

                    SendACK();
                    count += size;
                }

                //decompress into the local file
                using (GZipStream file = new GZipStream(mstream, CompressionMode.Decompress))
                {
                    mstream.Position = 0;
                    file.CopyTo(fstream);
                }
            }

            //send SUC
            SendSUC();
        }

        public void Handle_GetFile(FileSystemPacket packet)
        {
            var path = packet.GetString();

            SendFile(path);
        }

        public void Handle_GetFileNames(FileSystemPacket packet)
        {
            string dirPath = packet.GetString();
            DirectoryInfo dir = new DirectoryInfo(dirPath);

            if (dir.Exists) SendACK(); else { SendNAK(); return; }

            var files = dir.GetFiles(); // all files in the folder

            //send N = files.Length as ushort
            FileSystemPacket countPacket = new FileSystemPacket(FileServerPacketType.Data);
            countPacket.Write((ushort)files.Length);
            SendPacket(countPacket);

            //send file names
            foreach (var f in files)
            {
                try
                {
                    var namePacket = new FileSystemPacket(FileServerPacketType.Data);
                    namePacket.Write(f.Name);           // sends filename as string
                    SendPacket(namePacket);
                }
                catch (Exception)
                {
                    SendNAK();
                    break;
                }
            }
        }

        public void SendFile(string localFilePath)
        {
            FileInfo info = new FileInfo(localFilePath);

            using (MemoryStream mstream = new MemoryStream())
            {
                //compress file and write to memory
                using (FileStream fstream = new FileStream(localFilePath, FileMode.Open, FileAccess.Read))
                using (GZipStream compress = new GZipStream(mstream, CompressionMode.Compress, true))
                {
                    fstream.CopyTo(compress);
                }

                long fileLength = mstream.Length;

                //send file length packet
                FileSystemPacket sendFilePacket = new FileSystemPacket(FileServerPacketType.Data);
                sendFilePacket.Write(fileLength);
                SendPacket(sendFilePacket);

                // send over file data
                int count = 0;
                mstream.Position = 0;
                while (count < fileLength)
                {
                    byte[] buffer = new byte[BasicPacket.PACKET_PAYLOAD_LENGTH];
                    var size = mstream.Read(buffer, 0, buffer.Length);

                    FileSystemPacket dataPacket = new FileSystemPacket(FileServerPacketType.Data);
                    dataPacket.Write(buffer.Take(size).ToArray());

                    SendPacket(dataPacket);

                    count += size;
                }
            }
        }

        //Send Ack packet
        public void SendACK()
        {
            FileSystemPacket ack = new FileSystemPacket(FileServerPacketType.ACK);
            ack.Init(ack.PacketType, null, 0);
            SendPacket(ack);
        }
        //Send NAK packet
        public void SendNAK()
        {
            FileSystemPacket nak = new FileSystemPacket(FileServerPacketType.NAK);
            nak.Init(nak.PacketType, null, 0);
            SendPacket(nak);
        }

        //Send SUC packet
        public void SendSUC()
        {
            FileSystemPacket suc = new FileSystemPacket(FileServerPacketType.SUC);
            suc.Init(suc.PacketType, null, 0);
            SendPacket(suc);
        }
    }
}
