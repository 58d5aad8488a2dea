/*
 * Observable on/off flag plus absolute and RMS minimum/maximum bounds for a channel. Copy assigns
 * each of the five values from another limits object.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using ObveDex.Products.LoadBox.Model.Wfg.Options;

namespace ObveDex.Products.LoadBox.Apps.Configurator.ViewModels.Wfg.Options;

public partial class ChannelLimitsViewModel : ObservableObject, IChannelLimits
{
	/// <summary>
	/// Values are assigned one by one with no check that minimums stay below maximums. Each changed
	/// value raises its own change notification.
	/// </summary>
	public void Copy(IChannelLimits other)
	{
		IsEnabled  = other.IsEnabled;
		AbsMinimum = other.AbsMinimum;
		AbsMaximum = other.AbsMaximum;
		RmsMinimum = other.RmsMinimum;
		RmsMaximum = other.RmsMaximum;
	}

	[ObservableProperty] bool   isEnabled;
	[ObservableProperty] double absMinimum;
	[ObservableProperty] double absMaximum;
	[ObservableProperty] double rmsMinimum;
	[ObservableProperty] double rmsMaximum;
}
