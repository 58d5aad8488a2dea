/*
 * Settable IWfgCalibrationTable; unlike WfgOptions its lists have no initializer, so Currents and
 * Voltages stay null until assigned.
 */
using System.Collections.Generic;


namespace ObveDex.Products.LoadBox.Model.Wfg.Calibration
{
	public class WfgCalibrationTable : IWfgCalibrationTable
	{
        public IFrequencyCalibration FrequencyCalibration { get; set; }
        public IReadOnlyList<IGainModeCalibration> Currents { get; set; }
        public IReadOnlyList<IGainModeCalibration> Voltages { get; set; }
    }
}
