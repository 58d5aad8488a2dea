/*
 * Builds the AMT command, whose body is the device code for the requested EnergyMode, looked up in
 * a fixed static table.
 */
using ObveDex.Model;

namespace Tordenia.Zera.Command
{
    public class ZeraSetMeasurementModeCommand : ZeraCommand
    {
        private const EnergyMode DEFAULT_MEASUREMENT_MODE = EnergyMode.Unbalanced;

        public ZeraSetMeasurementModeCommand(EnergyMode energyMode)
        {
            ID = ZeraCommandID.AMT;

            RequestType = ZeraRequestType.ACK;

            // Starting from the Unbalanced code 4WA means a mode missing from the table falls back
            // to 4WA instead of throwing.
            var val = EnergyModeSettings[DEFAULT_MEASUREMENT_MODE];
            if (EnergyModeSettings.ContainsKey(energyMode))
                val = EnergyModeSettings[energyMode];

            Body = val;
        }

        /// <summary>
        /// Only these three modes have codes, so any other EnergyMode is sent as 4WA.
        /// </summary>
        private static Dictionary<EnergyMode, string> EnergyModeSettings = new() {
            {EnergyMode.Unbalanced, "4WA" },
            {EnergyMode.PhaseNeutral, "4WR" },
            {EnergyMode.PhasePhaseUnbalanced, "4WAP" },
        };
    }
}
