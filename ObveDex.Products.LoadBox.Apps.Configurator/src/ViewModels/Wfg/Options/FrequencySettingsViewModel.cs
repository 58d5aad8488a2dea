/*
 * Observable default, minimum and maximum frequency, with Copy taking all three from another
 * settings object.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using ObveDex.Products.LoadBox.Model.Wfg.Options;

namespace ObveDex.Products.LoadBox.Apps.Configurator.ViewModels.Wfg.Options;

public partial class FrequencySettingsViewModel : ObservableObject, IFrequencySettings
{
	/// <summary>
	/// Minimum and Maximum change before DefaultFrequency, and nothing checks that the default lies
	/// between them.
	/// </summary>
	public void Copy(IFrequencySettings other)
	{
		Minimum          = other.Minimum;
		Maximum          = other.Maximum;
		DefaultFrequency = other.DefaultFrequency;
	}

	[ObservableProperty] double defaultFrequency;
	[ObservableProperty] double minimum;
	[ObservableProperty] double maximum;
}
