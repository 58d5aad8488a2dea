/*
 * Declares read-only and writable three-phase value sets whose indexers map PhaseIndex A, B and C
 * to Phase1, Phase2 and Phase3.
 */
namespace ObveDex.Model
{
    public interface IReadOnlyPhaseValueSet<out T>
    {
        /// <summary>
        /// One shared instance per type argument, holding default(T) in every phase.
        /// </summary>
        public static readonly IReadOnlyPhaseValueSet<T> Default;

        static IReadOnlyPhaseValueSet()
        {
            Default = new PhaseValueSet<T>();
        }

        T Phase1 { get; }
        T Phase2 { get; }
        T Phase3 { get; } 

        /// <summary>
        /// Any PhaseIndex outside A to C throws IndexOutOfRangeException.
        /// </summary>
        public T this[PhaseIndex phaseIdx]
        {
            get => IPhaseValueSetUtils.Get(this, phaseIdx);
        }

    }

    public interface IPhaseValueSet<T> : IReadOnlyPhaseValueSet<T>
    {
        new T Phase1 { get; set; }
        new T Phase2 { get; set; }
        new T Phase3 { get; set; }

        public new T this[PhaseIndex phaseIdx] 
        { 
            get => IPhaseValueSetUtils.Get(this, phaseIdx); 
            set => IPhaseValueSetUtils.Set(this, phaseIdx, value); 
        }
    }
}
