/* One gain mode of the waveform generator: the channel limits of each phase (WfgGainMode). */
using ObveDex.Model;

namespace ObveDex.Products.LoadBox.Model.Wfg.Options
{
    public interface IWfgGainMode : IReadOnlyPhaseValueSet<IChannelLimits>
    {
    }
}
