/*
 * Settable arrays holding three voltage and three current values, one for each phase, along with
 * Copy methods. The phasor form adds settable system voltage and current and a Copy that takes a
 * read-only phasor array.
 */
using Zaldefen.Common.Math;

namespace ObveDex.Model
{
    public interface IPhaseArray<T> : IReadOnlyPhaseArray<T>
    {
        T V1 { get; set; }
        T V2 { get; set; }
        T V3 { get; set; }
        
        T I1 { get; set; }
        T I2 { get; set; }
        T I3 { get; set; }

        IPhaseArray<T> Copy();
        IPhaseArray<T> Copy(IReadOnlyPhaseArray<T> other);
    }

    public interface IPhasorArray : IPhaseArray<Phasor>, IReadOnlyPhasorArray
    {
        double VSys { get; set; }
        double ISys { get; set; }
        
        IPhasorArray Copy(IReadOnlyPhasorArray other);
    }
}
