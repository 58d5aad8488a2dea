/*
 * Read-only default, minimum and maximum frequency, exposed through IWfgOptions.
 */
namespace ObveDex.Products.LoadBox.Model.Wfg.Options
{
	public interface IFrequencySettings
	{
        double DefaultFrequency { get; }
        double Minimum { get; }
        double Maximum { get; }
    }
}
