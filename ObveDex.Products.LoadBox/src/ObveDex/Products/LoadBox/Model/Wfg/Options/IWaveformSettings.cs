/*
 * Per-phase waveform names for current and voltage, as returned by GetWaveforms; either set may be
 * null.
 */
using ObveDex.Model;


namespace ObveDex.Products.LoadBox.Model.Wfg.Options
{
	public interface IWaveformSettings
	{

		IReadOnlyPhaseValueSet<string>? CurrentWaveforms { get; }
		IReadOnlyPhaseValueSet<string>? VoltageWaveforms { get; }

	}
}
