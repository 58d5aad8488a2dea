/*
 * One probe channel as the analyzer reports it: id, name, display color and whether it was
 * detected.
 */
namespace Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;

public class ProbeChannelDefinition : IProbeChannelDefinition
{
    public int Id { get; set; }
    public string Name { get; set; }
    public string Color { get; set; }
    public bool Detected { get; set; }
}
