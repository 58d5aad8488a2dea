
/*
 * Settable channel limits: an enable flag plus absolute and RMS minimum and maximum bounds, stored
 * as given with no ordering enforced.
 */
namespace ObveDex.Products.LoadBox.Model.Wfg.Options
{
	public class ChannelLimits : IChannelLimits
	{
        public bool IsEnabled { get; set; }
        public double AbsMinimum { get; set; }
        public double AbsMaximum { get; set; }
        public double RmsMinimum { get; set; }
        public double RmsMaximum { get; set; }
    }
}
