/*
 * Presents another phase set through a conversion without copying it: every read of a phase calls
 * the converter on the parent's current value, so the converter runs on each access and changes in
 * the parent are seen at once.
 */
using System;

namespace ObveDex.Model
{
    public class MappingPhaseValueSet<T, TResult> : IReadOnlyPhaseValueSet<TResult>
    {
        public TResult Phase1 => Convert(Parent.Phase1);
        public TResult Phase2 => Convert(Parent.Phase2);
        public TResult Phase3 => Convert(Parent.Phase3);
        /// <summary>
        /// Any PhaseIndex other than A, B or C throws IndexOutOfRangeException.
        /// </summary>
        public TResult this[PhaseIndex phaseIdx]
        {
            get
            {
                return phaseIdx switch
                {
                    PhaseIndex.A => Phase1,
                    PhaseIndex.B => Phase2,
                    PhaseIndex.C => Phase3,
                    _ => throw new IndexOutOfRangeException(),
                };
            }
        }
        private IReadOnlyPhaseValueSet<T> Parent { get; }
        private Func<T, TResult> Convert { get; }

       
        public MappingPhaseValueSet(IReadOnlyPhaseValueSet<T> parent, Func<T, TResult> converter)
        {
            Parent = parent;
            Convert = converter;
        }
    }
}
