/*
 * Read-only enable flag and absolute and RMS bounds, used by gain modes and channel calibrations.
 */
namespace ObveDex.Products.LoadBox.Model.Wfg.Options
{
	public interface IChannelLimits
	{
		bool IsEnabled { get; }
		double AbsMinimum { get; }
		double AbsMaximum { get; }
		double RmsMinimum { get; }
		double RmsMaximum { get; }

	}
}
