/*
 * Settable IWfgDrive; IsDriving defaults to false and both phasor sets to null until assigned.
 */
using Zaldefen.Common.Math;
using ObveDex.Model;


namespace Tordenia.Products.LoadBox.Model.Wfg
{
	public class WfgDrive : IWfgDrive
	{
        public bool IsDriving { get; set; }

        public IReadOnlyPhaseValueSet<Phasor>? Voltage { get; set; }

        public IReadOnlyPhaseValueSet<Phasor>? Current { get; set; }
    }
}
