/*
 * Holds accumulated quantities for each of three phases plus a system total, and can derive them
 * from a PowerData snapshot held for a given time. The constructor multiplies every per-phase
 * value and every system value by the same number of hours; the TimeSpan overload only converts to
 * hours first.
 */
using System;

namespace ObveDex.Model
{
    public class EnergyData : IEnergyData
    {
        /// <summary>
        /// Each instance starts with its own zeroed set, which the PowerData constructor fills in
        /// place.
        /// </summary>
        public IPhaseValueSet<double> WattHours { get; init; } = new PhaseValueSet<double>();

        IPhaseValueSet<double> IEnergyData.WattHours => WattHours;

        public double WattHourSys { get; set; }

        public IPhaseValueSet<double> VaHours { get; init; } = new PhaseValueSet<double>();

        IPhaseValueSet<double> IEnergyData.VaHours => VaHours;

        public double VaHourSys {get; set;}

        public IPhaseValueSet<double> VarHours { get; init; } = new PhaseValueSet<double>();

        IPhaseValueSet<double> IEnergyData.VarHours => VarHours;

        public double VarHourSys { get; set; }

        public IPhaseValueSet<double> I2Hours { get; init; } = new PhaseValueSet<double>();
        IPhaseValueSet<double> IEnergyData.I2Hours => I2Hours;
        public double I2HourSys { get; set; }

        public IPhaseValueSet<double> V2Hours { get; init; } = new PhaseValueSet<double>();

        IPhaseValueSet<double> IEnergyData.V2Hours => V2Hours;

        public double V2HourSys { get; set; }

        double IEnergyData.V2HourSys => V2HourSys;

        public EnergyData()
        {
        }
        public EnergyData(PowerData pwr, double hours)
        {
            // Copy overwrites the three phases of the existing set with the converted values, so
            // 1500 W per phase over 0.5 h stores 750.
            WattHours.Copy(pwr.Watts, (x) => x * hours);

            WattHourSys = pwr.WattSys * hours;

            VaHours.Copy(pwr.Va, (x) => x * hours);

            VaHourSys = pwr.VaSys * hours;
            
            VarHours.Copy(pwr.Var, (x) =>  x * hours);

            VarHourSys = pwr.VarSys * hours;

            I2Hours.Copy(pwr.I2, (x) => x * hours);

            I2HourSys = pwr.I2Sys * hours;

            V2Hours.Copy(pwr.V2, (x) => x * hours);

            V2HourSys = pwr.V2Sys * hours;
        }
        public EnergyData(PowerData pwr, TimeSpan duration) : this(pwr, duration.TotalHours) { }
    }
}
