/*
 * Holds three voltage and three current values of one type; Copy() builds a new instance and fills
 * it from this one through the copying overload.
 */
namespace ObveDex.Model;

public class ThreePhaseArray<T> : IPhaseArray<T>, IReadOnlyPhaseArray<T>
{
    public T V1 { get; set; }
    public T V2 { get; set; }
    public T V3 { get; set; }
    public T I1 { get; set; }
    public T I2 { get; set; }
    public T I3 { get; set; }

    public virtual IPhaseArray<T> Copy() => new ThreePhaseArray<T>().Copy(this);
    public virtual IPhaseArray<T> Copy(IReadOnlyPhaseArray<T> other) => this.Copy<T, ThreePhaseArray<T>>(other);
}
