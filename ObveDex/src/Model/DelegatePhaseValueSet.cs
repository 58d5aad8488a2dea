/*
 * Exposes three phase values that live elsewhere: each read calls a getter delegate on Source and,
 * in the writable subclass, each write calls a setter delegate, so nothing is stored or cached
 * here. Copy and Transform pass the object to IPhaseValueSetUtils, whose writes go through the
 * hiding Phase properties and so reach the setters.
 */
using System;

namespace ObveDex.Model
{
    public class ReadOnlyDelegatePhaseValueSet<T,S> : IReadOnlyPhaseValueSet<T>
    {
        public T Phase1 => GetA(Source);

        public T Phase2 => GetB(Source);

        public T Phase3 => GetC(Source);

        public S Source { get; init; }
        public Func<S,T> GetA { get; init; }

        public Func<S, T> GetB { get; init; }

        public Func<S, T> GetC { get; init; }
    }
    public class DelegatePhaseValueSet<T, S> : ReadOnlyDelegatePhaseValueSet<T, S>, IPhaseValueSet<T>
    {
        /// <summary>
        /// Reads still go through GetA, so a written value reads back only if GetA and SetA address
        /// the same place in Source.
        /// </summary>
        public new T Phase1 { 
            get => base.Phase1; 
            set => SetA(Source, value); 
        }
        public new T Phase2 { 
            get => base.Phase2; 
            set => SetB(Source, value); 
        }
        public new T Phase3 { 
            get => base.Phase3; 
            set => SetC(Source, value); 
        }

        public Action<S,T> SetA { get; init; }

        public Action<S, T> SetB { get; init; }

        public Action<S, T> SetC { get; init; }

        public IPhaseValueSet<T> Copy(IReadOnlyPhaseValueSet<T> other) => IPhaseValueSetUtils.Copy<T, DelegatePhaseValueSet<T, S>>(this, other);

        public IPhaseValueSet<T> Copy<T2>(IReadOnlyPhaseValueSet<T2> other, Func<T2,T> converter) => IPhaseValueSetUtils.Copy<T,T2,DelegatePhaseValueSet<T, S>>(this, other, converter);

        public IPhaseValueSet<T> Transform(Func<T, T> op) => IPhaseValueSetUtils.MapToSelf<T>(this, op);

        public IPhaseValueSet<T> Transform<T2>(IReadOnlyPhaseValueSet<T2> other, Func<T, T2, T> op) => IPhaseValueSetUtils.MapToSelf(this, other, op);
    }
}
