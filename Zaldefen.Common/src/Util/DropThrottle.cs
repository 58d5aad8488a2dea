using System;
using System.Threading;
using System.Threading.Tasks;

namespace Zaldefen.Common.Util
{
    /// <summary>
    /// Drop Throttle is a thread safe class that allows multiple threads to call into the same resource without
    /// any of the callers being blocked. Generally this class is used around a resources that
    /// 1: Need state synchronization (only one thread can interact at any given time).
    /// 2: May be called from thread or running in a scenario where you need to minimize the number of concurrent calls being made.
    /// If two threads try to execute concurrently the second caller is ignored without error.
    /// </summary>
    public sealed class DropThrottle : IDisposable
    {
        private readonly Semaphore syncLimiter;

        /// <summary>
        /// Constructs a thread safe call limiter.
        /// Allows only 1 thread at a time callers to TryRun.
        /// </summary>
        public DropThrottle() : this(1) { }

        /// <summary>
        /// Constructs a thread safe call limiter.
        /// </summary>
        /// <param name="limit">Inidicates the maximum number of threads that may run in parallel.</param>
        public DropThrottle(int limit)
        {
            // The initial count equals the maximum, so all limit slots start free. A limit below 1
            // makes the Semaphore constructor throw.
            syncLimiter = new Semaphore(limit, limit);
        }

        /// <summary>
        /// Runs the action if the limitter is free. If the limiter is busy the action is not run. 
        /// </summary>
        /// <param name="action">Void non parameter action to run.</param>
        /// <returns>true if the action was run</returns>
        public bool TryRun(Action action)
        {

            // A zero timeout means the call only checks and never blocks. If no slot is free, the
            // action is dropped and false is returned.
            if (syncLimiter.WaitOne(TimeSpan.Zero))
            {
                try
                {
                    action();
                }
                finally
                {
                    // The slot is released even when the action throws. The exception then reaches
                    // the caller and true is not returned.
                    syncLimiter.Release();
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs the function if the limitter is free. If the limiter is busy the action is not run. 
        /// </summary>
        /// <param name="func">Non parameter function to run.</param>
        /// <returns>true if the function was run</returns>
        public bool TryRun<T>(Func<T> func, out T? result)
        {
            if (syncLimiter.WaitOne(TimeSpan.Zero))
            {
                try
                {
                    // If func throws, result is never assigned and the exception propagates after
                    // the release.
                    result = func();
                }
                finally
                {
                    syncLimiter.Release();
                }
                return true;
            }

            result = default;
            return false;
        }

        /// <summary>
        /// Runs the action if the limitter is free. If the limiter is busy the action off. 
        /// Caller may asynchronously await.
        /// </summary>
        /// <param name="action">Void non parameter action to run.</param>
        /// <returns>true if the action was run</returns>
        /// <remarks>Not really async, more of a Task wrapper for TryRun for languages that require async calls to await</remarks>
        public async Task<bool> TryRunAsync(Action action)
        {
            // Runs TryRun on a thread-pool thread, so the action does not run on the caller's
            // thread.
            return await Task.Run(() => TryRun(action));
        }

        #region IDisposable Support
        private bool disposedValue = false; // To detect redundant calls

        private void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    syncLimiter.Dispose();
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
