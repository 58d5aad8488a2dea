/*
 * Drive state returned by each Wfg start, stop, get and set call: a driving flag plus optional
 * per-phase phasors.
 */
using Zaldefen.Common.Math;
using ObveDex.Model;


namespace Tordenia.Products.LoadBox.Model.Wfg
{
	public interface IWfgDrive
	{
		bool IsDriving { get; }

		IReadOnlyPhaseValueSet<Phasor>? Voltage { get; }

		IReadOnlyPhaseValueSet<Phasor>? Current { get; }

	}
}
