/*
 * Turns a meter's pulse count into an expected count, error and registration for the chosen energy
 * quantity.
 */
using System;

namespace ObveDex.Model
{
    public static class EnergyModeUtils
    {
        public static IMeterRegistration GetRegistration(this EnergyMode mode, IEnergyData data, int pulsesRecieved, double kt)
        {
            double energy = mode switch
            {
                EnergyMode.Wh => data.WattHourSys,
                EnergyMode.VAh => data.VaHourSys,
                EnergyMode.VARh => data.VarHourSys,
                EnergyMode.I2h => data.I2HourSys,
                EnergyMode.V2h => data.V2HourSys,
                _ => throw new ArgumentOutOfRangeException(),
            };

            double pulsesExpected = energy / kt;
            // Fractional error: 1000 Wh with kt 1.8 expects 555.56 pulses, and 560 received gives
            // 0.008, reported as 0.8 % error and 100.8 % registration; zero energy gives a
            // non-finite result, not an exception.
            double error = (pulsesRecieved - pulsesExpected) / pulsesExpected;

            return new MeterRegistration()
            {
                EnergyMode = mode,
                PulsesRecieved = pulsesRecieved,
                PulsesExpected = pulsesExpected,
                PercentError = error * 100.0,
                PercentRegistration = (1.0 + error) * 100.0,
            };
        }
    }
}
