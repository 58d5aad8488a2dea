/*
 * Holds a replaceable implementation, exposed through its abstract type, plus a flag saying
 * whether the wrapper owns it. An owned implementation that is IDisposable is disposed when it is
 * replaced or when the wrapper is disposed. The one-type form uses the same type for both.
 */
using System;

namespace Zaldefen.Common.Util
{
    /// <summary>
    /// INTERNAL USE ONLY
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class DisposableWrapperBase<T> : DisposableWrapperBase<T, T>
    {
        public DisposableWrapperBase() : base() { }
        public DisposableWrapperBase(T impl) : base(impl) { }
        public DisposableWrapperBase(T impl, bool autoDispose) : base(impl, autoDispose) { }
    }

    /// <summary>
    /// INTERNAL USE ONLY
    /// </summary>
    /// <typeparam name="TActual"></typeparam>
    /// <typeparam name="TAbstract"></typeparam>
    public class DisposableWrapperBase<TActual, TAbstract> : IDisposable where TActual : TAbstract
    {
        private TActual? implementation;
        /// <summary>
        /// Ownership of the current implementation: true means it is disposed on replacement or on
        /// Dispose.
        /// </summary>
        private bool dispose;

        public TAbstract? Implementation => implementation;

		public EventHandler<TActual, TActual>? ImplementationChanging;
		public EventHandler<TActual>? ImplementationChanged;

        public DisposableWrapperBase() : this(default, true) { }
		public DisposableWrapperBase( TActual? impl ) : this( impl, true ) { }

		public DisposableWrapperBase(TActual? impl, bool autoDispose)
		{
			this.implementation = impl;
			this.dispose = autoDispose;
		}

        public bool SetImplementation(TActual impl)
        {
            return SetImplementation(impl, true);
        }


        public bool SetImplementation(TActual impl, bool autoDispose)
		{
            if(this.disposedValue)
            {
                throw new ObjectDisposedException(GetType().ToString());
            }
            // Setting the same value returns false, raises no events and leaves the ownership flag
            // unchanged.
            if (object.Equals( implementation, impl ) )
            {
                return false;
            }
            // Handlers see the old and new values before the swap, and an exception thrown here
            // leaves the old value in place.
            this.ImplementationChanging?.Invoke(this, this.implementation, impl);
            lock (this)
            {
                IDisposable? old = implementation as IDisposable;
                implementation = impl;
                // The old value is disposed under the old ownership flag; autoDispose applies only
                // to the new value, which is why dispose is updated afterwards.
                if ( dispose && old != null)
                {
                    old.Dispose();
                }
                dispose = autoDispose;
            }
            this.ImplementationChanged?.Invoke(this, this.implementation);
            return true;
		}

        #region IDisposable Support
        private bool disposedValue;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    var disposable = implementation as IDisposable;
                    // The field is cleared before disposing, so Implementation reads default
                    // afterwards even if the dispose call throws.
                    implementation = default;
                    if (dispose && disposable != null)
                    {
                        disposable.Dispose();
                    }
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
