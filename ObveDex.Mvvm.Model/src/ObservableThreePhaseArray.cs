/*
 * Stores three voltage and three current values of type T as bindable properties, each notifying
 * through SetProperty only when its value differs. Both Copy overloads delegate to
 * IPhaseArrayUtils.
 */
using System;
using Zaldefen.Common.Math;
using ObveDex.Model;
using CommunityToolkit.Mvvm.ComponentModel;

namespace ObveDex.Mvvm.Model
{
    [System.Obsolete]
    public class ObservableThreePhaseArray<T> : ObservableObject, IPhaseArray<T>
    {
        public T V1 { get => v1; set => SetProperty(ref v1, value); }
        public T V2 { get => v2; set => SetProperty(ref v2, value); }
        public T V3 { get => v3; set => SetProperty(ref v3, value); }
        public T I1 { get => i1; set => SetProperty(ref i1, value); }
        public T I2 { get => i2; set => SetProperty(ref i2, value); }
        public T I3 { get => i3; set => SetProperty(ref i3, value); }

        public virtual IPhaseArray<T> Copy()
        {
            // Creates a fresh instance and calls its one-argument Copy with this as the argument,
            // so the new object, not this, is passed first to IPhaseArrayUtils.
            return new ObservableThreePhaseArray<T>().Copy(this);
        }

        public virtual IPhaseArray<T> Copy(IReadOnlyPhaseArray<T> other)
        {
            return IPhaseArrayUtils.Copy<T, ObservableThreePhaseArray<T>>(this, other);
        }

        private T v1;

        private T v2;

        private T v3;

        private T i1;

        private T i2;

        private T i3;
    }
}
