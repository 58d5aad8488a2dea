/*
 * Read-only accumulated energy figures, each given per phase plus a system total, for watt-hours,
 * VA-hours, VAR-hours, I²-hours and V²-hours.
 */
namespace ObveDex.Model
{
    public interface IEnergyData
    {
        IPhaseValueSet<double> WattHours { get; }
        double WattHourSys { get; }
      
        IPhaseValueSet<double> VaHours { get; }
        double VaHourSys { get; }
        IPhaseValueSet<double> VarHours { get; }
        double VarHourSys { get; }
        
        IPhaseValueSet<double> I2Hours { get; }
        double I2HourSys { get; }
        IPhaseValueSet<double> V2Hours { get; }
        double V2HourSys { get; }
    }
}
