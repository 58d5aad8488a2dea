/*
 * A settable probe channel list filled by the clients' reconcile calls; a slot no channel maps to
 * keeps the default status.
 */
namespace Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;

public class ProbeChannelList : IProbeChannelList
{
    public bool IsGood { get; set; }

    public IProbeChannelDefinition SvaStatus { get; set; } = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
    public IProbeChannelDefinition SvbStatus { get; set; } = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
    public IProbeChannelDefinition SvcStatus { get; set; } = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
    public IProbeChannelDefinition SvnStatus { get; set; } = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
    public IProbeChannelDefinition SiaStatus { get; set; } = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
    public IProbeChannelDefinition SibStatus { get; set; } = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
    public IProbeChannelDefinition SicStatus { get; set; } = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
    public IProbeChannelDefinition SinStatus { get; set; } = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
    public IProbeChannelDefinition PvaStatus { get; set; } = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
    public IProbeChannelDefinition PvbStatus { get; set; } = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
    public IProbeChannelDefinition PvcStatus { get; set; } = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
    public IProbeChannelDefinition PvnStatus { get; set; } = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
    public IProbeChannelDefinition PiaStatus { get; set; } = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
    public IProbeChannelDefinition PibStatus { get; set; } = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
    public IProbeChannelDefinition PicStatus { get; set; } = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
    public IProbeChannelDefinition PinStatus { get; set; } = IProbeChannelDefinition.ADB_STATUS_DEFAULT;
}
