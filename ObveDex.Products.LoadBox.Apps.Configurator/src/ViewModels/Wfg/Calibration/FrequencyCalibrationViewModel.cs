/*
 * Extends the frequency settings view model with an NCO frequency in MHz, and copies all four
 * values from another calibration.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using ObveDex.Products.LoadBox.Apps.Configurator.ViewModels.Wfg.Options;
using ObveDex.Products.LoadBox.Model.Wfg.Calibration;
using ObveDex.Products.LoadBox.Model.Wfg.Options;

namespace ObveDex.Products.LoadBox.Apps.Configurator.ViewModels.Wfg.Calibration;

public partial class FrequencyCalibrationViewModel : FrequencySettingsViewModel, IFrequencyCalibration
{
	/// <summary>
	/// Sets the three inherited values directly instead of calling the base Copy, then adds the NCO
	/// frequency.
	/// </summary>
	public void Copy(IFrequencyCalibration other)
	{
		Minimum           = other.Minimum;
		Maximum           = other.Maximum;
		DefaultFrequency  = other.DefaultFrequency;
		NcoFrequencyMhz   = other.NcoFrequencyMhz;
	}

	[ObservableProperty] double ncoFrequencyMhz;
}
