/*
 * Snapshot of one set of meter readings: RMS phasors, then for each quantity a per-phase value set
 * plus a single system value. It covers fundamental voltage and current, Delta, power factor, W,
 * Va, Var, Vthd, Ithd and Hz. Every property is init-only, so a reading is filled in once when it
 * is built and is not changed after that.
 */
using ObveDex.Model;

namespace Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;

public class DmmData
{
    public IReadOnlyPhasorArray RmsValues { get; init; }

    public IReadOnlyPhaseValueSet<double> FundVoltage { get; init; }

    public double VfSys { get; init; }
    
    public IReadOnlyPhaseValueSet<double> FundCurrent { get; init; }
    public double IfSys { get; init; }
    
    public IReadOnlyPhaseValueSet<double> Delta { get; init; }

    public IReadOnlyPhaseValueSet<double> PowerFactor { get; init; }

    public double PfSys { get; init; }

    public IReadOnlyPhaseValueSet<double> W { get; init; }

    public double WSys { get; init; }

    public IReadOnlyPhaseValueSet<double> Va { get; init; }
    public double VaSys { get; init; }

    public IReadOnlyPhaseValueSet<double> Var { get; init; }
    public double VarSys { get; init; }

    public IReadOnlyPhaseValueSet<double> Vthd { get; init; }

    public double VthdSys { get; init; }
    
    public IReadOnlyPhaseValueSet<double> Ithd { get; init; }
    public double IthdSys { get; init; }

    public IReadOnlyPhaseValueSet<double> Hz { get; init; }
    public double HzSys { get; init; }
}
