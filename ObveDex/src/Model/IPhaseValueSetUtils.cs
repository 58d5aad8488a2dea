/*
 * Extension helpers that let any three-phase value set be read by index, enumerated, summed,
 * copied from another set or rewritten phase by phase. Every writing helper assigns Phase1, Phase2
 * and Phase3 in that order through the set's own properties and returns the same object, so calls
 * can be chained.
 */
using System;
using System.Collections.Generic;

namespace ObveDex.Model
{
    public static class IPhaseValueSetUtils
    {
        /// <summary>
        /// Plain addition of the three phases, so 1.5, 2 and 0.5 give 4.
        /// </summary>
        public static double Sum(this IReadOnlyPhaseValueSet<double> values) 
        {
            return values.Phase1 + values.Phase2 + values.Phase3;
        }
        /// <summary>
        /// A, B and C select Phase1 to Phase3; any other enum value, such as one cast from an
        /// integer, throws IndexOutOfRangeException.
        /// </summary>
        public static T Get<T>(this IReadOnlyPhaseValueSet<T> set, PhaseIndex idx)
        {
            return idx switch
            {
                PhaseIndex.A => set.Phase1,
                PhaseIndex.B => set.Phase2,
                PhaseIndex.C => set.Phase3,
                _ => throw new IndexOutOfRangeException(),
            };
        }
        public static void Set<T>(this IPhaseValueSet<T> set, PhaseIndex idx, T value)
        {
            switch (idx)
            {
                case PhaseIndex.A:
                    set.Phase1 = value;
                    break;
                case PhaseIndex.B:
                    set.Phase2 = value;
                    break;
                case PhaseIndex.C:
                    set.Phase3 = value;
                    break;
                default:
                    throw new IndexOutOfRangeException();
            }
        }
        /// <summary>
        /// Lazy iterator: each phase is read when enumeration reaches it, so values changed between
        /// this call and enumeration show up.
        /// </summary>
        public static IEnumerable<T> AsEnumerable<T>(this IReadOnlyPhaseValueSet<T> phases)
        {
            yield return phases.Phase1;
            yield return phases.Phase2;
            yield return phases.Phase3;
        }
        /// <summary>
        /// Generic P keeps the caller's concrete type on the returned reference.
        /// </summary>
        public static P Copy<T, P>(this P phases, IReadOnlyPhaseValueSet<T> other) where P : IPhaseValueSet<T>
        {
            phases.Phase1 = other.Phase1;
            phases.Phase2 = other.Phase2;
            phases.Phase3 = other.Phase3;
            return phases;
        }
        /// <summary>
        /// The converter runs once per phase, in phase order.
        /// </summary>
        public static P Copy<T1, T2, P>(this P phases, IReadOnlyPhaseValueSet<T2> other, Func<T2,T1> converter) where P : IPhaseValueSet<T1>
        {
            phases.Phase1 = converter(other.Phase1);
            phases.Phase2 = converter(other.Phase2);
            phases.Phase3 = converter(other.Phase3);
            return phases;
        }
        public static IPhaseValueSet<T> MapToSelf<T>(this IPhaseValueSet<T> phases, Func<T,T> op)
        {
            phases.Phase1 = op(phases.Phase1);
            phases.Phase2 = op(phases.Phase2);
            phases.Phase3 = op(phases.Phase3);
            return phases;
        }
        /// <summary>
        /// Combines matching phases only, so Phase1 is paired with other.Phase1 and so on.
        /// </summary>
        public static IPhaseValueSet<T1> MapToSelf<T1, T2>(this IPhaseValueSet<T1> phases, IReadOnlyPhaseValueSet<T2> other,  Func<T1, T2, T1> op)
        {
            phases.Phase1 = op(phases.Phase1, other.Phase1);
            phases.Phase2 = op(phases.Phase2, other.Phase2);
            phases.Phase3 = op(phases.Phase3, other.Phase3);
            return phases;
        }
    }
}
