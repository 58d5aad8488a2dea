/*
 * Named waveform with its peak factor, listed in IWfgOptions.
 */
namespace Tordenia.Products.LoadBox.Model.Wfg.Options
{
	public interface IWaveformDef
	{
		string Name { get; }
		double PeakFactor { get; }

	}
}
