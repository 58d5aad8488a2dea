/*
 * Settable calibration entry for one channel, pairing an IChannelLimits with an IMagPhase Point.
 */
using Zaldefen.Common.Math;
using ObveDex.Products.LoadBox.Model.Wfg.Options;


namespace ObveDex.Products.LoadBox.Model.Wfg.Calibration
{
	public class ChannelCalibration : IChannelCalibration
	{
        public IChannelLimits Limits { get; set; }
        public IMagPhase Point { get; set; }
    }
}
