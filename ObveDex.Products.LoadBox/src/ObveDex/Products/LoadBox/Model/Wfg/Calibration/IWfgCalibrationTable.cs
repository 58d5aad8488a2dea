/*
 * Wfg calibration read by GetWfgCalibration and written by SetWfgCalibration: one frequency
 * calibration plus separate gain-mode lists for currents and voltages.
 */
using System.Collections.Generic;



namespace ObveDex.Products.LoadBox.Model.Wfg.Calibration
{
	public interface IWfgCalibrationTable
	{
		IFrequencyCalibration FrequencyCalibration { get; }
		IReadOnlyList<IGainModeCalibration> Currents { get; }
		IReadOnlyList<IGainModeCalibration> Voltages { get; }

	}
}
