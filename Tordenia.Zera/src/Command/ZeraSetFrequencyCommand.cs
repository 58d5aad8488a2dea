/*
 * Builds the SFR command. Its Body is computed from Frequency on every read, so any value assigned
 * to Body is discarded.
 */
namespace Tordenia.Zera.Command
{
    public class ZeraSetFrequencyCommand : ZeraCommand
    {
        public ZeraSetFrequencyCommand(double freq)
        {
            ID = ZeraCommandID.SFR;
            Frequency = freq;
        }

        public Double Frequency { get; set; }

        public override string? Body 
        {
            get
            {
                // The invariant culture keeps a dot as the separator; for example, 50 gives 50.00
                // and 5.5 gives 05.50.
                return Frequency.ToString("00.00", System.Globalization.CultureInfo.InvariantCulture);
            }
            set
            {
            }
        }
    }
}
