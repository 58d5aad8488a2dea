/*
 * Frequency settings extended with NcoFrequencyMhz, so it also carries the inherited default,
 * minimum and maximum.
 */
using ObveDex.Products.LoadBox.Model.Wfg.Options;


namespace ObveDex.Products.LoadBox.Model.Wfg.Calibration
{
	public class FrequencyCalibration : FrequencySettings, IFrequencyCalibration
	{
        public double NcoFrequencyMhz { get; set; }
    }
}
