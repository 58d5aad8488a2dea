/*
 * Read-only limits and calibration point for one channel, the element type held by
 * GainModeCalibration.
 */
using Zaldefen.Common.Math;
using ObveDex.Products.LoadBox.Model.Wfg.Options;



namespace ObveDex.Products.LoadBox.Model.Wfg.Calibration
{
	public interface IChannelCalibration
	{
		IChannelLimits Limits { get; }
		IMagPhase Point { get; }

	}
}
