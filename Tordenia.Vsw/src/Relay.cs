/*
 * Parses a three-character relay name into a port number, a single-bit bit set and a bit mask of
 * 0xFF. The name is re-parsed whenever RelayName is assigned.
 */
using System;
using System.Collections.Generic;

namespace Tordenia.Vsw
{
  public class Relay
  {
    private string relayName = "";
    public Relay(string relayName)
    {
      RelayName = relayName;
    }

    public string RelayName
    {
      get { return relayName; }
      set
      {
        // The new name is stored before parsing. If parsing throws, RelayName holds the rejected
        // name while the byte properties keep their previous values.
        relayName = value;
        ParseName(relayName);
      }
    }
    public byte PortNumber { get; private set; }
    public byte BitMask { get; private set; }
    public byte BitSet { get; private set; }

    public void ParseName(string name)
    {
      if (name.Length != 3)
      {
        throw new Exception("Error: Relay name is not formatted correctly.");
      }
      // The first character is not checked; the second picks the port and the third picks the bit.
      // Example: "RB3" gives port 1 and bit set 0x08.
      string bitCode = name.Substring(2, 1);
      string portCode = name.Substring(1, 1);
      if (PortCodes.ContainsKey(portCode))
      {
        PortNumber = PortCodes[portCode];
      }
      else
      {
        throw new Exception($"Error: PortCode {portCode} is not valid.");
      }
      if (BitCodes.ContainsKey(bitCode))
      {
        BitSet = BitCodes[bitCode];
      }
      else
      {
        throw new Exception($"Error: BitCode {bitCode} is not valid.");
      }

      BitMask = 0xFF;
    }
    public override string ToString()
    {
      return RelayName;
    }

    static Dictionary<string, byte> PortCodes { get; set; } = new Dictionary<string, byte>()
    {
      {"A", 0x00 },
      {"B", 0x01 },
      {"C", 0x02 },
      {"D", 0x03 },
      {"E", 0x04 },
      {"F", 0x05 },
      {"G", 0x06 },
      {"I", 0x07 }
    };
    static Dictionary<string, byte> BitCodes { get; set; } = new Dictionary<string, byte>()
    {
      {"0", 0x01 },
      {"1", 0x02 },
      {"2", 0x04 },
      {"3", 0x08 },
      {"4", 0x10 },
      {"5", 0x20 },
      {"6", 0x40 },
      {"7", 0x80 }
    };
  }
}
