/*
 * Stores three values of one type directly, one per phase, with an indexer over PhaseIndex and
 * in-place copy and transform methods that forward to IPhaseValueSetUtils and return this same
 * instance.
 */
using System;

namespace ObveDex.Model
{
    public class PhaseValueSet<T> : IPhaseValueSet<T>
    {
        public T Phase1 { get; set; }

        public T Phase2 { get; set; }

        public T Phase3 { get; set; }
        /// <summary>
        /// A, B and C map to Phase1 to Phase3; both get and set throw IndexOutOfRangeException for
        /// any other value.
        /// </summary>
        public T this[PhaseIndex phaseIdx]
        {
            get => phaseIdx switch
            {
                PhaseIndex.A => Phase1,
                PhaseIndex.B => Phase2,
                PhaseIndex.C => Phase3,
                _ => throw new IndexOutOfRangeException(),
            };
            set
            {
                switch (phaseIdx)
                {
                    case PhaseIndex.A:
                        Phase1 = value;
                        break;
                    case PhaseIndex.B:
                        Phase2 = value;
                        break;
                    case PhaseIndex.C:
                        Phase3 = value;
                        break;
                    default:
                        throw new IndexOutOfRangeException();
                }
            }
        }
        /// <summary>
        /// Constructors chain down to the three-value form, so new PhaseValueSet&lt;double&gt;()
        /// holds 0 in all phases and new PhaseValueSet&lt;int&gt;(5) holds 5, 5, 5.
        /// </summary>
        public PhaseValueSet() : this(default(T))
        {
        }
        public PhaseValueSet(T value) : this(value, value, value)
        { 
        }
        public PhaseValueSet(T a, T b, T c)
        {
            Phase1 = a;
            Phase2 = b;
            Phase3 = c;
        }
        public virtual IPhaseValueSet<T> Copy(IReadOnlyPhaseValueSet<T> other) => IPhaseValueSetUtils.Copy<T, PhaseValueSet<T>>(this, other);

        public IPhaseValueSet<T> Copy<T2>(IReadOnlyPhaseValueSet<T2> other, Func<T2,T> converter) => IPhaseValueSetUtils.Copy<T, T2, PhaseValueSet<T>>(this, other, converter);
        /// <summary>
        /// Replaces each phase with op applied to it, so x =&gt; x * 2 turns 1, 2, 3 into 2, 4, 6.
        /// </summary>
        public IPhaseValueSet<T> Transform(Func<T, T> op) => IPhaseValueSetUtils.MapToSelf<T>(this, op);

        public IPhaseValueSet<T> Transform<T2>(IReadOnlyPhaseValueSet<T2> other, Func<T, T2, T> op) => IPhaseValueSetUtils.MapToSelf(this, other, op);
    }
}
