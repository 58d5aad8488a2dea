/*
 * Settable waveform definition whose text form joins name and peak factor.
 */
namespace Tordenia.Products.LoadBox.Model.Wfg.Options
{
	public class WaveformDef : IWaveformDef
	{
        public string Name { get; set; }
        public double PeakFactor { get; set; }

        public override string ToString()
        {
		    // Name "Square" with PeakFactor 1.5 gives "Squarex1.5"; the number is formatted in the
		    // current culture.
		    return $"{Name}x{PeakFactor}";
	    }
    }
}
