using ObveDex.Model;

namespace Tordenia.Zera
{
    /// <summary>
    /// Holds one snapshot of readings from the drive. Every mapping is created empty, so a field
    /// the drive did not report reads as zero rather than null.
    /// </summary>
    public class DriveData
    {
        /// <summary>
        /// per-phase RMS amplitude of voltage.
        /// </summary>
        public WaveformPhaseMapping Voltage { get; set; } = new WaveformPhaseMapping();
        /// <summary>
        /// per-phase RMS amplitude of current.
        /// </summary>
        public WaveformPhaseMapping Current { get; set; } = new WaveformPhaseMapping();
        /// <summary>
        /// per-phase active energy.
        /// </summary>
        public PhaseMapping<double> Watts { get; set; } = new PhaseMapping<double>();
        /// <summary>
        /// per-phase reactive energy.
        /// </summary>
        public PhaseMapping<double> Vars { get; set; } = new PhaseMapping<double>();
        /// <summary>
        /// per-phase apparent energy.
        /// </summary>
        public PhaseMapping<double> Va { get; set; } = new PhaseMapping<double>();
        /// <summary>
        /// per-phase power factor.
        /// </summary>
        public PhaseMapping<double> Pf { get; set; } = new PhaseMapping<double>();

        /// <summary>
        /// System power factor.
        /// </summary>
        public double SysPf { get; set; }
        /// <summary>
        /// System active energy.
        /// </summary>
        public double SysWatts { get; set; }
        /// <summary>
        /// System reactive energy.
        /// </summary>
        public double SysVars { get; set; }
        /// <summary>
        /// System apparent energy.
        /// </summary>
        public double SysVa { get; set; }
        /// <summary>
        /// Frequency. Not present in every driver.
        /// </summary>
        public double Frequency { get; set; }
    }
}
