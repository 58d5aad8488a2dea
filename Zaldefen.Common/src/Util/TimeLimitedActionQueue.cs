using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Zaldefen.Common.Util
{
	/// <summary>
    /// Makes a best effort at executing actions that have not old outlived their time to live.
    /// This is an approximate query. It will check an Action queue on a specifed Period and examine the
    /// head of queue to determine if it has outlived it's time to live. if it has not it will be called using
    /// dropThrottle to ensure that only one call is made at any time. If two action items that have a TTL expiration both live
    /// for at least period milliseconds the first one to have its time to live expire may be called last. 
    /// </summary>
    public sealed class TimeLimitedActionQueue : IDisposable
    {
        public TimeSpan Period { get; set; } = TimeSpan.FromSeconds(1);
        public TimeSpan DefaultLifespan { get; set; } = Timeout.InfiniteTimeSpan;

        private readonly Queue<Tuple<Action, DateTime>> queue = new();
        private readonly Timer timer;
        private readonly DropThrottle executor = new();

        public TimeLimitedActionQueue()
        {
            timer = new(Run);
        }

        public void QueueAction(Action action)
        {
            QueueAction(action, DefaultLifespan);
        }
        public void QueueAction(Action action, TimeSpan ttl)
        {
            // Expiry uses local time, like the check in GetNextAction. An infinite TTL never
            // expires.
            var expire = ttl == Timeout.InfiniteTimeSpan ? DateTime.MaxValue : DateTime.Now + ttl;
            lock (queue)
            {
                queue.Enqueue(Tuple.Create(action, expire));
            }
        }

        private Action? GetNextAction()
        {
            DateTime now = DateTime.Now;
            lock (queue)
            {
                // Dequeues until it finds the first item that has not expired. Expired items in
                // front of it are dropped without running.
                while (queue.Count > 0)
                {
                    var item = queue.Dequeue();
                    // If the expiry equals the current time, the item counts as expired.
                    if (item.Item2 > now)
                    {
                        return item.Item1;
                    }
                }
            }
            return null;
        }

        public void Start()
        {
            Start(false);
        }

        public void Start(bool fireImmediately)
        {
            TimeSpan delay = fireImmediately ? TimeSpan.Zero : Period;
            // Changing Period later has no effect until Start is called again.
            timer.Change(delay, Period);
        }

        public void Stop()
        {
            timer.Change(Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
        }

        private void Run(object? syncLimiter)
        {
            try
            {
                var action = GetNextAction();
                if (action != null)
                {
                    // If a previous action is still running, this one is dropped, because it has
                    // already been removed from the queue.
                    executor.TryRun(action);
                }
            }
            catch (Exception e)
            {
                // Timer callbacks must not throw, or the process can be torn down. Errors are
                // logged instead.
                Trace.TraceError(e.ToString());
            }
        }

        #region IDisposable Support
        private bool disposedValue = false; // To detect redundant calls

        private void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    timer.Dispose();
                    executor.Dispose();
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
