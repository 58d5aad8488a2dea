/*
 * Extends the base advert layout with the device's address and port, written after the base fields
 * as four address bytes and an unsigned 16-bit port.
 */
using System.Net;

namespace Zaldefen.Common.Net.Discovery;

public class NetworkDeviceAdvertisement : DeviceAdvertisement
{
  public IPAddress IpAddress { get; set; }
  public UInt16 Port { get; set; }

  public override void LoadBinaryStream(BinaryReader reader)
  {
    base.LoadBinaryStream(reader);
    byte[] AddressBytes = new byte[4];
    AddressBytes[0] = reader.ReadByte();
    AddressBytes[1] = reader.ReadByte();
    AddressBytes[2] = reader.ReadByte();
    AddressBytes[3] = reader.ReadByte();
    IpAddress = new IPAddress(AddressBytes);
    Port = reader.ReadUInt16();
  }

  public override void StoreBinaryStream(BinaryWriter writer)
  {
    base.StoreBinaryStream(writer);
    byte[] AddressBytes = IpAddress?.GetAddressBytes() ?? new byte[]{ 0, 0, 0, 0 };
    for (int i = 0; i < 4; i++)
      writer.Write(AddressBytes[i]);
    writer.Write(Port);
  }
}
