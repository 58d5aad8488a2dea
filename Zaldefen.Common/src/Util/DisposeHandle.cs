using System;

namespace Zaldefen.Common.Util
{
    /// <summary>
    /// Wraps up an Action that is executed when the handle's Dispose methdod is called. 
    /// Useful for RAII pattern where the constructor, when called, should execute some cleanup operation when the object scope ends.
    /// </summary>
    public sealed class DisposeHandle : IDisposable
	{
		private readonly System.Action onDispose;

        /// <param name="onDispose">Action to run when the object goes out of scope and has Dispose caled, can not be null</param>
        public DisposeHandle(System.Action onDispose) : this(onDispose, false) { }

		/// <summary>
		/// Exceptions are rethrown by default. The noThrow flag turns this off.
		/// </summary>
		private readonly bool rethrow = true;
		/// <param name="onDispose">Action to run when the object goes out of scope and has Dispose caled, can not be null</param>
		/// <param name="noThrow">Indicates that exceptions from the action should be ignored, not propigated</param>
		public DisposeHandle( Action onDispose, bool noThrow )
		{
			this.onDispose = onDispose;
            rethrow = !noThrow;
		}

		#region IDisposable Support

		private bool disposedValue = false; // To detect redundant calls

		public void Dispose()
		{
			if ( !disposedValue )
			{
				try
				{
					// A null action is tolerated here and disposal does nothing.
					onDispose?.Invoke();
				}
				catch
				{
					if(rethrow)
                    {
                        throw;
                    }
				}

				// Not reached if the action throws while rethrow is true, so a later Dispose runs
				// the action again.
				disposedValue = true;
			}
		}

		#endregion
	}
}
