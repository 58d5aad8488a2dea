using System;

namespace Zaldefen.Common.Util
{
    /// <summary>
    /// Wrapper for a variable that is allowed to change during it's lifespan and it implements an IDisposable that
    /// may choose to dispose it's contents when diposed. If it takes ownership then dispose is called on the contents IDisposable.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class OwningWrapper<T> : IDisposable
    {
        private T value;
        /// <summary>
        /// Accesses the current Value. Will Dispose of the previous value if it owns it.
        /// </summary>
        public T Value
        {
            get { return this.value; }
            private set
            {
                // Assigning the same value does nothing. It is not disposed and no event is
                // raised.
                if (object.Equals(this.value, value))
                {
                    return;
                }
                // The old value is disposed according to ownsValue from before this call. SetValue
                // assigns the new ownsValue only after this setter has run.
                if (this.ownsValue)
                {
                    if (this.value is IDisposable disposable)
                    {
                        disposable.Dispose();
                    }
                }
                this.value = value;
                ValueChanged?.Invoke(this, value);
            }
        }

        public event EventHandler<T>? ValueChanged;

        private bool ownsValue;
        /// <summary>
        /// Sets a new value, indicating who owns it. The previous value will be disposed if this instance owned it.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="owns"></param>
        /// <exception cref="ObjectDisposedException"></exception>
        public void SetValue(T value, bool owns = true)
        {
            if (disposedValue)
            {
                throw new ObjectDisposedException("Value");
            }
            Value = value;
            // Ownership is recorded after the assignment, so that the previous value is disposed
            // under its own ownership flag.
            ownsValue = owns;
        }

        /// <summary>
        /// A convenice implicit cast converrsion from this Wrapper back to the value managed by the wrapper.
        /// </summary>
        /// <param name="wrapper"></param>
        public static implicit operator T(OwningWrapper<T> wrapper)
        {
            return wrapper.Value;
        }

        #region IDisposable Support
        public event EventHandler? Disposing;
        public event EventHandler? Disposed;
        private bool disposedValue;

        private void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Raised before the owned value is disposed. Disposed is raised afterwards.
                    Disposing?.Invoke(this, EventArgs.Empty);
                    if (ownsValue)
                    {
                        if (value is IDisposable disposable)
                        {
                            disposable.Dispose();
                        }
                    }

                    Disposed?.Invoke(this, EventArgs.Empty);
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
