/*
 * Builds command frames for a device protocol, laid out as a 0x02 header byte, a size byte, the
 * command byte, the data bytes, a two-byte CRC and a 0x04 footer. Callers can pass the size and
 * CRC in, or let the constructors work them out from a fixed size table and a Crc16 over the
 * command and data.
 */
using System;
using System.Text;
using System.Linq;
using MyCOMLibrary;

namespace Tordenia.Comm.PM4100
{
  public class ZifSocketCommand
  {

    public enum CommandType : byte
    {
      SetSeriealNumber = 0x8B,
      SetPort = 0x8C,
      SetI2C = 0x8D,
      GetSerialNumber = 0xC1,
      GetVersion = 0xC2,
      GetPort = 0xC3,
      GetI2C = 0xC4
    }

    private static byte[] COMMAND_HEADER = new byte[] { 0x02 };
    private static byte[] COMMAND_FOOTER = new byte[] { 0x04 };
    private byte Size { get; set; }

    public CommandType Command { get; set; }

    public byte[] Data { get; set; }

    public byte[] CRC { get; set; }

    /// <summary>
    /// The frame is rebuilt on every read, but Size and CRC are not recomputed when Command or Data
    /// change. Example: GetPort with Data {0x01} gives 02 02 C3 01, then the two CRC bytes, then
    /// 04.
    /// </summary>
    public byte[] CommandString => COMMAND_HEADER.Concat(new byte[] { Size }.Concat(new byte[] { (byte)Command })
                                                 .Concat(Data).Concat(CRC).Concat(COMMAND_FOOTER)).ToArray();
    public ZifSocketCommand(byte _size, CommandType _command, byte[] _data, byte[] _crc)
    {
      Size = _size;
      Command = _command;
      Data = _data;
      CRC = _crc;
    }

    /// <summary>
    /// Data must not be null, because Enumerable.Concat throws on a null sequence.
    /// </summary>
    public ZifSocketCommand(byte _size, CommandType _command, byte[] _data)
    {
      Size = _size;
      Command = _command;
      Data = _data;
      CRC = GetCrc(ConvertToArray((byte)Command).Concat(Data).ToArray());
    }


    /// <summary>
    /// In this contructor we are using the size of the command to calculate the additional parameters required.
    /// </summary>
    /// <param name="_command"></param>
    /// <param name="_data"></param>
    public ZifSocketCommand(CommandType _command, byte[] _data)
    {
      Command = _command;
      Data = _data;
      CRC = GetCrc(ConvertToArray((byte)Command).Concat(Data).ToArray());
      // Size comes from the lookup table for the command, not from the length of Data.
      Size = GetCommandSize(Command);
    }


    private byte GetCommandSize(CommandType type)
    {
      switch (type)
      {
        case CommandType.SetSeriealNumber:
          return 0x02;
        case CommandType.SetPort:
          return 0x03;
        case CommandType.SetI2C:
          return 0x05;
        case CommandType.GetSerialNumber:
          return 0x03;
        case CommandType.GetVersion:
          return 0x05;
        case CommandType.GetPort:
          return 0x02;
        case CommandType.GetI2C:
          return 0x03;
        default:
          // A value not in the enum maps to a size of 0.
          return 0x00;
      }
    }

    private byte[] ConvertToArray(byte toConv)
    {
      return new byte[] { toConv };
    }

    private byte[] GetCrc(byte[] toDo)
    {
      byte[] toRet = new byte[2];
      Crc16 crc = new Crc16();
      // The checksum covers the command byte followed by Data, taken from the properties. Command
      // and Data must therefore be set before this call.
      ushort val = crc.ComputeChecksumFromByteArray(ConvertToArray((byte)Command).Concat(Data).ToArray());
      // BitConverter returns the bytes in host order. On a little-endian host the reversal puts
      // the high byte first, so 0x1234 becomes {0x12, 0x34}.
      toRet = BitConverter.GetBytes(val).Reverse().ToArray();
      return toRet;
    }




  }
}
