using System;
using System.Threading;
using System.Threading.Tasks;

namespace Zaldefen.Common.Util
{
    /// <summary>
    /// <para> A watchdog keeps the counter from reaching zero by tickling a counter to reset it,
    /// when then internal counter runs out, a watchdog timeout event will fire and the watch will stop.</para>
    /// The simple started, tickle, and stopped states allow the developer to tell system service controller, 
    /// cancellation contoller, or otherly disperate systems that they need to stop all procissing and enter into 
    /// corrective actions.
    /// </summary>
    public sealed class Watchdog : IDisposable
    {
        public TimeSpan Timeout { get; }
        public bool IsRunning { get; private set; } = false;
        public bool StopOnTrigger { get; }

        /// <summary>
        /// This overload skips the validation for zero or negative timeouts.
        /// </summary>
        public Watchdog(int milliseconds) : this(TimeSpan.FromMilliseconds(milliseconds)) { }

        /// <summary>
        /// Constructs a watchdog timer. Starting a watchdog will start its internal timer.
        /// while running, if not pinged within the timeout, i.e. the counter runs out of time, 
        /// the WatchdogTimeout event is fired and the counter stops running by default.
        /// </summary>
        /// <param name="timeout">Timeout before the watchdog fires</param>
        public Watchdog(TimeSpan timeout)
        {
            Timeout = timeout;
            StopOnTrigger = true;
        }

        /// <summary>
        /// An auto-reset event, so each Set wakes exactly one wait. The same object is also used as
        /// the lock for IsRunning.
        /// </summary>
        private readonly EventWaitHandle waitHandle = new AutoResetEvent(false);

        /// <summary>
        /// True while a timer loop exists, guarded by the waitHandle lock.
        /// </summary>
        private bool loopActive = false;

        public Watchdog(int milliseconds, bool stopOnTrigger) : this(TimeSpan.FromMilliseconds(milliseconds), stopOnTrigger) { }
        /// <summary>
        /// Constructs a watchdog timer. Starting a watchdog will start its internal timer.
        /// while running, if not pinged within the timeout, i.e. the counter runs out of time, 
        /// the WatchdogTimeout event is fired and the counter stops running by default.
        /// </summary>
        /// <param name="timeout">Timeout before the watchdog fires</param>
        /// <param name="stopOnTrigger">Indicates onws if the watchdog tiemr should stop after firing the event (default behavior).</param>
        /// <exception cref="ArgumentOutOfRangeException" />Throws when the timeout is less than or equal to zero
        public Watchdog(TimeSpan timeout, bool stopOnTrigger)
        {
            if (timeout <= TimeSpan.Zero)
            {
                throw new ArgumentOutOfRangeException("timeout");
            }
            Timeout = timeout;
            StopOnTrigger = stopOnTrigger;
        }

        /// <summary>
        /// Starts the watchdog if its not running.
        /// </summary>
        public void Start()
        {
            lock (waitHandle)
            {
                if (IsRunning) { return; }
                IsRunning = true;
                if (loopActive) { return; }
                loopActive = true;
            }
            // The loop runs on a thread-pool thread. The timeout event is raised from that thread.
            Task.Run(Run);
        }

        /// <summary>
        /// Stops the watchdog if its running. Will set the wait handle so that the timer loop can end.
        /// </summary>
        public void Stop()
        {
            lock (waitHandle)
            {
                if (!IsRunning) { return; }
                IsRunning = false;
            }
            // Wakes the loop so it sees IsRunning as false and exits. A Start within that window
            // keeps the same loop running.
            waitHandle.Set();
        }

        /// <summary>
        /// Resetes the underlying timer.
        /// </summary>
        public void Tickle()
        {
            // A Set made while the watchdog is not running stays latched and satisfies the first
            // wait after the next Start.
            waitHandle.Set();
        }

        public event EventHandler? WatchdogTimeout;
        private void Run()
        {
            while (true)
            {
                lock (waitHandle)
                {
                    if (!IsRunning)
                    {
                        loopActive = false;
                        if (disposedValue) { waitHandle.Dispose(); }
                        return;
                    }
                }
                // Any Set, whether from Tickle or Stop, restarts the full timeout.
                if (!waitHandle.WaitOne(Timeout))
                {
                    WatchdogTimeout?.Invoke(this, EventArgs.Empty);
                    // After firing, the watchdog stops only when StopOnTrigger is set.
                    if (StopOnTrigger)
                    {
                        lock (waitHandle) { IsRunning = false; }
                    }
                }
            }
        }

        #region IDisposable Support
        private bool disposedValue = false; // To detect redundant calls

        private void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // Stops a running loop; the wait handle is released here, or by the loop as it exits.
                if (disposing)
                {
                    bool disposeNow;
                    lock (waitHandle)
                    {
                        IsRunning = false;
                        disposedValue = true;
                        disposeNow = !loopActive;
                        if (!disposeNow) { waitHandle.Set(); }
                    }
                    if (disposeNow) { waitHandle.Dispose(); }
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
