/*
 * Settable default, minimum and maximum frequency, stored as given; FrequencyCalibration derives
 * from it.
 */
namespace ObveDex.Products.LoadBox.Model.Wfg.Options
{
	public class FrequencySettings : IFrequencySettings
	{
        public double DefaultFrequency { get; set; }
        public double Minimum { get; set; }
        public double Maximum { get; set; }
    }
}
