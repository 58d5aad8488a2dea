/*
 * One relay entry of a socket: a phase name with its bit mask and bit set, which are serialized as
 * 0x-prefixed hex strings.
 */
using System.Text.Json.Serialization;

namespace Tordenia.Vsw.Configuration
{

  public class ZifSocketRelayConfiguration
  {
    public int PhaseIndex { get; set; }
    public string PhaseName { get; set; }
    [JsonConverter(typeof(HexConverter))]
    public byte BitMask { get; set; }
    [JsonConverter(typeof(HexConverter))]
    public byte BitSet { get; set; }
  }
}
