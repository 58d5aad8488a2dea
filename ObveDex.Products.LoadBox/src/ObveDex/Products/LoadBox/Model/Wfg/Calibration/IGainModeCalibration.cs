/* Calibration of one gain mode: the channel calibration of each phase (GainModeCalibration, and
   the Configurator's GainModeCalibrationViewModel). */
using ObveDex.Model;

namespace ObveDex.Products.LoadBox.Model.Wfg.Calibration
{
    public interface IGainModeCalibration : IReadOnlyPhaseValueSet<IChannelCalibration>
    {
    }
}
