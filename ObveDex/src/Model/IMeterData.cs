/*
 * Read-only per-phase voltage and current readings with system values; T is covariant, so narrower
 * IMagPhase types fit.
 */
using Zaldefen.Common.Math;

namespace ObveDex.Model
{
    public interface IMeterData<out T> where T : IMagPhase
    {
        IReadOnlyPhaseValueSet<T> Voltage { get; }
        double VSys { get; }

        IReadOnlyPhaseValueSet<T> Current { get; }
        double ISys { get; }
    }
}
