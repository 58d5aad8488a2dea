/*
 * Describes a probe channel by its id, name, display color and whether it was detected. It also
 * offers two shared static instances that set only the color, black for the default status and
 * yellow for the unused status.
 */
using ObveDex.Data.Entities.Tests.Setups;
using ObveDex.Model;

namespace Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;

public interface IProbeChannelDefinition
{
    static readonly IProbeChannelDefinition ADB_STATUS_DEFAULT = new ProbeChannelDefinition()
    {
        Color = nameof(System.Drawing.Color.Black)
    };
    
    static readonly IProbeChannelDefinition ADB_STATUS_UNUSED = new ProbeChannelDefinition()
    {
        Color = nameof(System.Drawing.Color.Yellow)
    };
    
    int Id { get; }
    string Name { get; }
    string Color { get; }
    bool Detected { get; }
}
