/*
 * Wfg limits returned by GetWfgLimits: a default gain mode and a list of advanced gain modes each
 * for current and voltage, the frequency settings, and optional waveform definition lists that may
 * be null.
 */
using System.Collections.Generic;

using Tordenia.Products.LoadBox.Model.Wfg.Options;
using ObveDex.Model;


namespace ObveDex.Products.LoadBox.Model.Wfg.Options
{
	public interface IWfgOptions
	{
		IReadOnlyList<IWfgGainMode> AdvancedCurrent { get; }

		IReadOnlyList<IWfgGainMode> AdvancedVoltage { get; }

		IWfgGainMode DefaultCurrent { get; }

		IWfgGainMode DefaultVoltage { get; }

		IFrequencySettings FrequencySettings { get; }

		IReadOnlyList<IWaveformDef>? CurrentWaveforms { get; }

		IReadOnlyList<IWaveformDef>? VoltageWaveforms { get; }
	}
}
