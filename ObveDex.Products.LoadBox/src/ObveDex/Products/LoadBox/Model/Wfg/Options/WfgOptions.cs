/*
 * Settable Wfg limits implementing IWfgOptions, grouping gain modes, frequency settings and
 * waveform definitions.
 */
using System;
using System.Collections.Generic;

using Tordenia.Products.LoadBox.Model.Wfg.Options;
using ObveDex.Model;


namespace ObveDex.Products.LoadBox.Model.Wfg.Options
{
	public class WfgOptions : IWfgOptions
	{
		public IReadOnlyList<IWaveformDef>? CurrentWaveforms { get; set; }
		public IReadOnlyList<IWaveformDef>? VoltageWaveforms { get; set; }

		public IFrequencySettings FrequencySettings { get; set; }

		public IWfgGainMode DefaultCurrent { get; set; }
		public IWfgGainMode DefaultVoltage { get; set; }

		/// <summary>
		/// The advanced lists start as empty arrays, so callers can enumerate them without a null
		/// check unless null is assigned; the default modes and FrequencySettings have no
		/// initializer and stay null until set.
		/// </summary>
		public IReadOnlyList<IWfgGainMode> AdvancedCurrent { get; set; } = Array.Empty<IWfgGainMode>();
		public IReadOnlyList<IWfgGainMode> AdvancedVoltage { get; set; } = Array.Empty<IWfgGainMode>();
	}
}
