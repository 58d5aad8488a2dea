/*
 * Frequency settings plus NcoFrequencyMhz, exposed by IWfgCalibrationTable.
 */
using ObveDex.Products.LoadBox.Model.Wfg.Options;



namespace ObveDex.Products.LoadBox.Model.Wfg.Calibration
{
	public interface IFrequencyCalibration : IFrequencySettings
	{
		double NcoFrequencyMhz { get; }
	}
}
