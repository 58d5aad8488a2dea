/*
 * Groups the calibration of three phase channels for one gain mode. Each phase is a
 * ChannelCalibrationViewModel that the interface members hand out as is. Copy fills all three from
 * another calibration, and SyncToPhase1Command copies phase 1 onto the other two.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Windows.Input;
using ObveDex.Model;
using ObveDex.Products.LoadBox.Model.Wfg.Calibration;

namespace ObveDex.Products.LoadBox.Apps.Configurator.ViewModels.Wfg.Calibration;

public partial class GainModeCalibrationViewModel : ObservableObject, IGainModeCalibration
{
	/// <summary>
	/// The command is built once here, always runs SyncToPhase1, and has no can-execute check.
	/// </summary>
	public GainModeCalibrationViewModel() => SyncToPhase1Command = new RelayCommand(SyncToPhase1);

	public ICommand SyncToPhase1Command { get; }

	public int Index { get; init; }

	public ChannelCalibrationViewModel Phase1 { get; init; } = new();
	public ChannelCalibrationViewModel Phase2 { get; init; } = new();
	public ChannelCalibrationViewModel Phase3 { get; init; } = new();

	/// <inheritdoc/>
	IChannelCalibration IReadOnlyPhaseValueSet<IChannelCalibration>.Phase1 => Phase1;

	/// <inheritdoc/>
	IChannelCalibration IReadOnlyPhaseValueSet<IChannelCalibration>.Phase2 => Phase2;

	/// <inheritdoc/>
	IChannelCalibration IReadOnlyPhaseValueSet<IChannelCalibration>.Phase3 => Phase3;

	public void Copy(IGainModeCalibration other)
	{
		Phase1.Copy(other.Phase1);
		Phase2.Copy(other.Phase2);
		Phase3.Copy(other.Phase3);
	}

	/// <summary>
	/// Phase1 is the source and stays unchanged. Later edits to Phase1 do not reach Phase2 or
	/// Phase3 until this runs again.
	/// </summary>
	public void SyncToPhase1()
	{
		Phase2.Copy(Phase1);
		Phase3.Copy(Phase1);
	}
}
