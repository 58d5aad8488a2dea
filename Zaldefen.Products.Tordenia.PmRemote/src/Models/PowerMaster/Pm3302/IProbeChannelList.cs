/*
 * The probe channels found by a reconcile: whether every probe the test needs is present, and
 * the status of each secondary/primary voltage and current channel for phases A, B, C and neutral.
 */
namespace Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;

public interface IProbeChannelList
{
    bool IsGood { get; }

    IProbeChannelDefinition SvaStatus { get; }
    IProbeChannelDefinition SvbStatus { get; }
    IProbeChannelDefinition SvcStatus { get; }
    IProbeChannelDefinition SvnStatus { get; }
    IProbeChannelDefinition SiaStatus { get; }
    IProbeChannelDefinition SibStatus { get; }
    IProbeChannelDefinition SicStatus { get; }
    IProbeChannelDefinition SinStatus { get; }
    IProbeChannelDefinition PvaStatus { get; }
    IProbeChannelDefinition PvbStatus { get; }
    IProbeChannelDefinition PvcStatus { get; }
    IProbeChannelDefinition PvnStatus { get; }
    IProbeChannelDefinition PiaStatus { get; }
    IProbeChannelDefinition PibStatus { get; }
    IProbeChannelDefinition PicStatus { get; }
    IProbeChannelDefinition PinStatus { get; }
}
