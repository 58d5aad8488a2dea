using Tordenia.Comm.TCP;
using MyCOMLibrary;

namespace Tordenia.Comm.TCP
{
    public class FileSystemPacket : BasicPacket
    {

        public FileServerPacketType FS_PacketType => (FileServerPacketType)PacketType;

        public FileSystemPacket() : this(FileServerPacketType.GetFile)
        {
        }

        public FileSystemPacket(FileServerPacketType type) : base(new Crc16())
        {
            this.PacketType = (ushort)type;
        }

        public FileSystemPacket(byte[] toParse) : base(new Crc16())
        {
            this.Parse(toParse);
        }

        public enum FileServerPacketType : ushort
        {
            SendFile,
            GetFile,
            Data,
            ACK,
            NAK,
            SUC,
            DIS,
            GetFileNames
        }
    }
}
