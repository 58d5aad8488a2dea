/*
 * Turns a socket definition's relay entries into Set_Port requests, one per entry, each with the
 * payload port code, bit mask, bit set.
 */
using Tordenia.Vsw.Command;
using System.Collections.Generic;
using System.Linq;

namespace Tordenia.Vsw.Configuration
{
  public static class ZifDefinitionVswCommandAdapter
  {
    static Dictionary<string, byte> PortCodes = new Dictionary<string, byte>()
    {
      {"A", 0x00 },
      {"B", 0x01 },
      {"C", 0x02 },
      {"D", 0x03 },
      {"E", 0x04 },
      {"F", 0x05 },
      {"G", 0x06 }
    };
    public static NewCommandRequest Adapt(ZifSocketRelayConfiguration toAdapt)
    {
      var data = new List<byte>();
      // Phase names A to G map to ports 0 to 6, and any other name throws KeyNotFoundException.
      // Example: B, 0F, 05 gives payload 01 0F 05.
      data.Add(PortCodes[toAdapt.PhaseName]);
      data.Add(toAdapt.BitMask);
      data.Add(toAdapt.BitSet);
      return new NewCommandRequest(Commands.Set_Port, data);
    }
    public static IEnumerable<NewCommandRequest> AdaptRange(IEnumerable<ZifSocketRelayConfiguration> toAdapt)
    {
      return toAdapt.Select(c => Adapt(c));
    }


    public static IEnumerable<NewCommandRequest> AdaptRange(ZifSocketConfiguration toAdapt)
    {
      return AdaptRange(toAdapt.RelayDefs);
    }


  }
}
