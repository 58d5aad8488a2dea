/*
 * One gain mode held as a PhaseValueSet of channel limits, implementing IWfgGainMode; the
 * constructor adds nothing.
 */
using System.Data.Common;

using Tordenia.Products.LoadBox.Model.Wfg.Options;
using Zaldefen.Common.Math;
using ObveDex.Model;



namespace ObveDex.Products.LoadBox.Model.Wfg.Options
{
	public class WfgGainMode : PhaseValueSet<IChannelLimits>, IWfgGainMode
	{
		public WfgGainMode()
		{
		}
	}
}
