/*
 * Holds one socket definition: meter form, service labels and relay entries. ToString appends S to
 * the form, then adds the type and the definition.
 */
using System.Text.Json.Serialization;

namespace Tordenia.Vsw.Configuration
{
  public class ZifSocketConfiguration
  {
    public string MeterForm { get; set; }
    public string ServiceDefintion { get; set; }
    public string ServiceType { get; set; }
    public List<ZifSocketRelayConfiguration> RelayDefs { get; set; }

    public override string ToString()
    {
      return $"{MeterForm}S : {ServiceType} : {ServiceDefintion}";
    }
  }
}
