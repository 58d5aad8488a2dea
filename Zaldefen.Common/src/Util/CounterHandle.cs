using System;

namespace Zaldefen.Common.Util
{
    /// <summary>
    /// Wrapps counter that is incremented eveytime an AutoDispose handle is obatined. The counter is decremented when the handle is disposed.
    /// The counter may be tested for Zero using booler coverstion, allowing <c>if(counter) { ...do something if zero ref counts...}</c>
    /// Unlike <see cref="ReferenceCounter"/> this counter trips when it reaches zero NOT at some count.
    /// </summary>
    public sealed class CounterHandle
	{
		/// <summary>
		/// Not thread safe, because ++ and -- are not atomic.
		/// </summary>
		public int OutstandingHandles { get; private set; }

		public IDisposable Aquire()
		{
			OutstandingHandles++;
			// Each handle decrements once. DisposeHandle ignores repeated Dispose calls.
			return new DisposeHandle(() => OutstandingHandles--);
		}

		/// <summary>
		/// True means no handles are outstanding. This is the reverse sense of ReferenceCounter's
		/// bool conversion.
		/// </summary>
		public static implicit operator bool(CounterHandle counter)
		{
			return counter.OutstandingHandles == 0;
		}
	}
}
