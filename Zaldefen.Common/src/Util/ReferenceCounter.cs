using System;

namespace Zaldefen.Common.Util
{
    /// <summary>
    /// Wraps up an int counter keep track of references to an object. This makes trivial tracking of
    /// reference counts for the RAII pattern. When a handle is disposed, the associated reference count is decremented.
    /// The counter may be tested for zero using booler coverstion, allowing <c>if(counter) { ...do something if non-zero ref counts...}</c>
    /// </summary>
    public sealed class ReferenceCounter
	{
		private int count;

		public int Count
		{
			get => count;
			private set
			{
				count = value;
				// The EventHandler<bool> and EventHandler<int> arguments receive this object
				// through its implicit conversions. ValueChanged gets Count > 0, and CountChanged
				// gets Count.
				ValueChanged?.Invoke( this, this );
				CountChanged?.Invoke( this, this );
			}
		}

		public IDisposable AquireHandle()
		{
			Count++;
			CountIncreased?.Invoke( this, this );
			// noThrow is true, so exceptions thrown by handlers during release are swallowed. The
			// handle releases the count only once.
			return new DisposeHandle( ReleaseHandle, true );
		}

		private void ReleaseHandle()
		{
			// The setter's change events fire before CountDecreased.
			Count--;
			CountDecreased?.Invoke( this, this );
		}

		public event EventHandler<bool>? ValueChanged;
		public event EventHandler<int>? CountChanged;
		public event EventHandler<int>? CountIncreased;
		public event EventHandler<int>? CountDecreased;
        public static implicit operator bool(ReferenceCounter counter)
        {
			// True while at least one handle is held. This is the reverse sense of CounterHandle's
			// bool conversion.
			return counter.Count > 0;
        }

		public static implicit operator int(ReferenceCounter counter)
		{
			return counter.Count;
		}
	}
}
