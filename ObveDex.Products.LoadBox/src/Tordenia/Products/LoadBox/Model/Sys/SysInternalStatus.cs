/*
 * Settable ISysInternalStatus; values are stored as given with no unit or range checks and default
 * to zero.
 */
using Tordenia.Products.LoadBox.Model.Sys;



namespace Tordenia.Products.LoadBox.Model.Sys
{
	public class SysInternalStatus : ISysInternalStatus
	{
		public double SystemTemp { get; set; }
		public double VoltageLow { get; set; }
		public double VoltageSwitched { get; set; }
		public double VoltageUnswitched { get; set; }
		public double VoltageMain { get; set; }
	}
}
