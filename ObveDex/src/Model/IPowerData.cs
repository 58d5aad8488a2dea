/*
 * Read-only power figures, each given per phase plus a system value, for power factor, watts, VA,
 * VAR, I² and V².
 */
namespace ObveDex.Model
{
    public interface IPowerData
    {
        IPhaseValueSet<double> PowerFactor { get; }
        double PfSys { get; }

        IPhaseValueSet<double> Watts { get; }
        double WattSys { get; }

        IPhaseValueSet<double> Va { get; }
        double VaSys { get; }
        
        IPhaseValueSet<double> Var { get; }
        double VarSys { get; }
        
        IPhaseValueSet<double> I2 { get; }
        double I2Sys { get; }
        
        IPhaseValueSet<double> V2 { get; }
        double V2Sys { get; }
    }
}
