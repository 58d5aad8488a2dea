using ObveDex.Model;

namespace Tordenia.Zera
{
    public class TestSetupInfo
    {
        /// <summary>
        /// WattHour of the meter
        /// </summary>
        public double Kt { get; set; }

        /// <summary>
        /// Number of revolutions to count.
        /// </summary>
        public int NumberOfPulses { get; set; }

        /// <summary>
        /// The mode to measure in.
        /// </summary>
        public EnergyMode Mode { get; set; } = EnergyMode.Watt;
    }
}
