using System.IO;

namespace Tordenia.Comm
{
  public class StreamClient<PacketType> where PacketType : BasicPacket, new()
  {
    /// <summary>
    /// Every packet is read as exactly this many bytes.
    /// </summary>
    private const int PacketSize = 1030;

    private Stream ClientStream { get; set; }

    public StreamClient(Stream stream)
    {
      ClientStream = stream;
    }

    public virtual PacketType GetPacket()
    {
      //We have basically have a circular buffer and we are grabbing the first packet size
      Stream tmpStream = ClientStream;
      byte[] header = new byte[PacketSize];
 
      // Stream.Read may return fewer bytes than asked, so keep reading until a full packet
      // arrives; a stream that ends before a full packet throws EndOfStreamException.
      tmpStream.ReadExactly(header, 0, PacketSize);

      PacketType tmpPacket = new PacketType();
      tmpPacket.Parse(header);

      return tmpPacket;
    }

    public virtual void SendPacket(PacketType packetToSend)
    {
      // Sends RawPacket as is; its length is not checked against PacketSize.
      ClientStream.Write(packetToSend.RawPacket, 0, packetToSend.RawPacket.Length);
    }
  }
}
