/*
 * Turns relays into Set_Port requests. AdaptRange merges all relays that share a port into one
 * request, while Adapt makes one request per relay.
 */
using Tordenia.Vsw.Command;

namespace Tordenia.Vsw
{
  public static class RelayCommandAdapter
  {
    public static IEnumerable<IVswCommand> AdaptRange(IEnumerable<Relay> toAdapt)
    { 
      var output = new List<IVswCommand>();
      var groupLabels = toAdapt.Select(c => c.PortNumber).Distinct();
      foreach (var label in groupLabels)
      {
        var group = toAdapt.Where(c => c.PortNumber == label);
        var BitSet = (byte)0;
        foreach (var item in group)
        {
          // OR-ing the single bits sends them together under mask 0xFF. For example, relays on
          // port 1 with bits 0x01 and 0x08 give payload 01 FF 09.
          BitSet |= item.BitSet;
        }
        output.Add(new NewCommandRequest()
        {
          Command = Commands.Set_Port,
          Data = new List<byte>()
          {
            label,
            0xFF,
            BitSet
          }
        });
      }
      return output;
    }
    public static IVswCommand Adapt(Relay toAdapt)
    {
      return new NewCommandRequest()
      {
        Command = Commands.Set_Port,
        Data = new List<byte>()
        {
          toAdapt.PortNumber,
          toAdapt.BitMask,
          toAdapt.BitSet
        }
      };
    }
  }
}
