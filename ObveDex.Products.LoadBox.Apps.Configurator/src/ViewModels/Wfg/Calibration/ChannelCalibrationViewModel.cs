/*
 * Holds one channel's calibration as two observable parts: its limits and a magnitude/phase point.
 * The explicit IChannelCalibration members return these same objects.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zaldefen.Common.Math;
using Zaldefen.Mvvm.Math;
using ObveDex.Products.LoadBox.Apps.Configurator.ViewModels.Wfg.Options;
using ObveDex.Products.LoadBox.Model.Wfg.Calibration;
using ObveDex.Products.LoadBox.Model.Wfg.Options;

namespace ObveDex.Products.LoadBox.Apps.Configurator.ViewModels.Wfg.Calibration;

public partial class ChannelCalibrationViewModel : ObservableObject, IChannelCalibration
{
	/// <inheritdoc/>
	IChannelLimits IChannelCalibration.Limits => Limits;

	public ChannelLimitsViewModel Limits { get; init; } = new();

	/// <inheritdoc/>
	IMagPhase IChannelCalibration.Point => Point;

	/// <summary>
	/// The point on the polar curve for a given channel.
	/// </summary>
	public ObservableMagPhase Point { get; init; } = new();

	/// <summary>
	/// Fills the existing Limits and Point objects in place instead of replacing them. Both parts
	/// of other are read directly, so neither may be null.
	/// </summary>
	public void Copy(IChannelCalibration other)
	{
		Limits.Copy(other.Limits);
		Point .Copy(other.Point );
	}
}
