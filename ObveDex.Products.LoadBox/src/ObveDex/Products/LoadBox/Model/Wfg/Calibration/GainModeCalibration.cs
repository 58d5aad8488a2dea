/*
 * One gain mode's channel calibrations held as a PhaseValueSet, used in the calibration table's
 * lists; the constructor adds nothing.
 */
using ObveDex.Model;
using ObveDex.Products.LoadBox.Model.Wfg.Options;


namespace ObveDex.Products.LoadBox.Model.Wfg.Calibration
{
	public class GainModeCalibration : PhaseValueSet<IChannelCalibration>, IGainModeCalibration
	{
		public GainModeCalibration()
		{
		}
	}
}
