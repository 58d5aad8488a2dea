/*
 * Settable per-phase waveform names for current and voltage implementing IWaveformSettings; both
 * properties are null until assigned.
 */
using Tordenia.Products.LoadBox.Model.Wfg.Options;
using ObveDex.Model;
using ObveDex.Products.LoadBox.Model.Wfg.Calibration;

namespace ObveDex.Products.LoadBox.Model.Wfg.Options
{
	public class WaveformSettings : IWaveformSettings
	{
        public IReadOnlyPhaseValueSet<string> CurrentWaveforms { get; set; }
        public IReadOnlyPhaseValueSet<string> VoltageWaveforms { get; set; }
    }
}
