/*
 * Holds one value of type T per phase as a bindable object, with each phase property storing
 * through SetProperty. PropertyChanged is raised first, and the two phase events follow only on a
 * real change. The indexer reads and writes through those same properties, so indexed writes raise
 * the same notifications. Copy and Transform pass this instance as the first argument to
 * IPhaseValueSetUtils.
 */
using System;
using CommunityToolkit.Mvvm.ComponentModel;
using Zaldefen.Common.Util;
using ObveDex.Model;

namespace ObveDex.Mvvm.Model
{
    public class ObservablePhaseValueSet<T> : ObservableObject, IPhaseValueSet<T>
    {
        public T Phase1
        {
            get => p1;
            set
            {
                var oldValue = p1;
                // SetProperty returns false when the new value equals the old one under the
                // default equality comparer, so reassigning the same value raises no event.
                if (SetProperty(ref p1, value))
                {
                    // Both events run after the field already holds the new value; for example,
                    // changing Phase1 from 2 to 5 passes (Phase1, 5, 2) to PhaseValueChanging,
                    // then (Phase1, 5) to PhaseValueChanged.
                    PhaseValueChanging?.Invoke(this, PhaseIndex.Phase1, p1, oldValue);
                    PhaseValueChanged?.Invoke(this, PhaseIndex.Phase1, p1);
                }
            }
        }

        public T Phase2
        {
            get => p2;
            set
            {
                var oldValue = p2;
                if (SetProperty(ref p2, value))
                {
                    PhaseValueChanging?.Invoke(this, PhaseIndex.Phase2, p2, oldValue);
                    PhaseValueChanged?.Invoke(this, PhaseIndex.Phase2, p2);
                }
            }
        }

        public T Phase3
        {
            get => p3;
            set
            {
                var oldValue = p3;
                if (SetProperty(ref p3, value))
                {
                    PhaseValueChanging?.Invoke(this, PhaseIndex.Phase3, p3, oldValue);
                    PhaseValueChanged?.Invoke(this, PhaseIndex.Phase3, p3);
                }
            }
        }

        public virtual IPhaseValueSet<T> Copy(IReadOnlyPhaseValueSet<T> other)
        {
            return IPhaseValueSetUtils.Copy<T, ObservablePhaseValueSet<T>>(this, other);
        }

        public IPhaseValueSet<T> Copy<T2>(IReadOnlyPhaseValueSet<T2> other, Func<T2, T> converter)
        {
            return IPhaseValueSetUtils.Copy<T, T2, ObservablePhaseValueSet<T>>(this, other, converter);
        }

        public IPhaseValueSet<T> Transform(Func<T, T> op)
        {
            return IPhaseValueSetUtils.MapToSelf(this, op);
        }

        public IPhaseValueSet<T> Transform<T2>(IReadOnlyPhaseValueSet<T2> other, Func<T, T2, T> op)
        {
            return IPhaseValueSetUtils.MapToSelf(this, other, op);
        }

        public ObservablePhaseValueSet() : this(default) { }

        public ObservablePhaseValueSet(T value) : this(value, value, value) { }
        /// <summary>
        /// Assigns through the properties rather than the fields, so the equality check runs,
        /// though no phase-event handler can be attached during construction.
        /// </summary>
        public ObservablePhaseValueSet(T a, T b, T c)
        {
            Phase1 = a;
            Phase2 = b;
            Phase3 = c;
        }

        public T this[PhaseIndex phaseIdx]
        {
            // Any PhaseIndex other than A, B or C throws IndexOutOfRangeException on both read and
            // write.
            get => phaseIdx switch
            {
                PhaseIndex.A => Phase1,
                PhaseIndex.B => Phase2,
                PhaseIndex.C => Phase3,
                _ => throw new IndexOutOfRangeException()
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
        /// The sender, phase index and new value are passed, plus the old value for the changing
        /// event.
        /// </summary>
        public event Zaldefen.Common.Util.EventHandler<PhaseIndex, T>? PhaseValueChanged;
        public event EventHandler<PhaseIndex, T, T>? PhaseValueChanging;

        private T p1;

        private T p2;

        private T p3;

    }
}
