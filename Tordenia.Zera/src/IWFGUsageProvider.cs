using ObveDex.Model;

namespace Tordenia.Zera
{
    /// <summary>
    /// Whether the waveform generator is currently producing output.
    /// </summary>
    public enum WFG_Status { Inactive, Active }
    /// <summary>
    /// What a waveform generator must offer: configure, start, read drive and error data, and stop.
    /// </summary>
    public interface IWFGUsageProvider
    {
        WFG_Status Status { get; set; }
        /// <summary>
        /// sends waveform generator controller settings
        /// starts the wfg
        /// </summary>
        /// <param name="voltageMapping"></param>
        /// <param name="currentMapping"></param>
        /// <param name="freq"></param>
        /// <param name="stabilization_time">voltage time to wait</param>
        /// <param name="energyMode"></param>
        void StartWFG(
            WaveformPhaseMapping voltageMapping,
            WaveformPhaseMapping currentMapping,
            double freq,
            double stabilization_time,
            EnergyMode energyMode = EnergyMode.Unbalanced);

        /// <summary>
        /// sends waveform generator controller settings
        /// </summary>
        /// <param name="voltageMapping"></param>
        /// <param name="currentMapping"></param>
        /// <param name="freq"></param>
        /// <param name="energyMode"></param>
        void SetWFG(
            WaveformPhaseMapping voltageMapping,
            WaveformPhaseMapping currentMapping,
            double freq,
            EnergyMode energyMode = EnergyMode.Unbalanced);

        /// <summary>
        /// Reads the drive data of the current output.
        /// </summary>
        DriveData GetDriveData();

        /// <summary>
        /// Reads the error data of the current measurement.
        /// </summary>
        ErrorData GetErrorData();

        /// <summary>
        /// Stops waveform output.
        /// </summary>
        void StopWFG();
    }
}
