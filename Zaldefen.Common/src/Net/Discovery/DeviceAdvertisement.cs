/*
 * Describes a discovered device by serial number, software version, product code and API version,
 * and reads or writes those four fields in a fixed binary order. LoadBinaryStream must read
 * exactly what StoreBinaryStream writes, so derived classes append their own fields after calling
 * the base method. Two adverts are equal when all four fields match, and GetHashCode combines the
 * same four.
 */
using Zaldefen.Common.IO;

namespace Zaldefen.Common.Net.Discovery;

public class DeviceAdvertisement : IEquatable<DeviceAdvertisement>, IBinaryReadWritable
{

  public string SerialNumber { get; set; }

  public Version SoftwareVersion { get; set; }

  public int ProductCode { get; set; }

  public Version ApiVersion { get; set; }


  public virtual void LoadBinaryStream(BinaryReader reader)
  {
    SerialNumber = reader.ReadString();
    SoftwareVersion = Version.Parse(reader.ReadString());
    ProductCode = reader.ReadInt32();
    // Only Major and Minor are kept: an ApiVersion of 2.5.1 is written as Int32 2 then Int32 5 and
    // read back as 2.5.
    ApiVersion = new Version(reader.ReadInt32(), reader.ReadInt32());
  }

  public virtual void StoreBinaryStream(BinaryWriter writer)
  {
    writer.Write(SerialNumber);
    writer.Write(SoftwareVersion.ToString());
    writer.Write(ProductCode);
    writer.Write(ApiVersion.Major);
    writer.Write(ApiVersion.Minor);
  }

  public override bool Equals(object obj)
  {
    if (obj == null)
      return false;
    if (ReferenceEquals(this, obj))
      return true;
    if (obj is DeviceAdvertisement other)
      return Equals(other);
    return false;
  }

  public bool Equals(DeviceAdvertisement other)
  {
    if (other == null)
      return false;
    if (ReferenceEquals(this, other))
      return true;
    if (SerialNumber != other.SerialNumber)
      return false;
    if (SoftwareVersion != other.SoftwareVersion)
      return false;
    if (ProductCode != other.ProductCode)
      return false;
    if (ApiVersion != other.ApiVersion)
      return false;
    return true;
  }

  public override int GetHashCode() =>
      HashCode.Combine(SerialNumber, SoftwareVersion, ProductCode, ApiVersion);
}
