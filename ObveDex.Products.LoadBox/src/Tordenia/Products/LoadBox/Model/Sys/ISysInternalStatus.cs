/*
 * Read-only internal temperature and voltage readings returned with the battery calls.
 */
namespace Tordenia.Products.LoadBox.Model.Sys
{
	public interface ISysInternalStatus
	{
		double SystemTemp { get; }
		double VoltageLow { get; }
		double VoltageSwitched { get; }
		double VoltageUnswitched { get; }
		double VoltageMain { get; }

	}
}
