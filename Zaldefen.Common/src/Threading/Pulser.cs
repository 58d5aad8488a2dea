/*
 * Raises the Pulse event on a timer thread every Interval, one second unless set, between Start
 * and Stop.
 */
using System;
using System.Threading;

namespace Zaldefen.Common.Threading;

public sealed class Pulser : IDisposable
{
    public static readonly TimeSpan
        OneSecond = TimeSpan.FromSeconds(1); //the default interval if pulse speed isn't specified.

    private readonly Timer ticker; //this thing that is ticking.

    public Pulser()
    {
        // A timer created without a due time does not fire until Change is called in Start.
        ticker = new Timer(OnTick); //bind handler here.
    }

    public Pulser(int interval) : this(TimeSpan.FromMilliseconds(interval)) { }

    public Pulser(TimeSpan interval) : this()
    {
        Interval = interval;
    }

    public TimeSpan Interval { get; init; } = OneSecond;

    public event EventHandler? Pulse; //the event!

    public void Start()
    {
        ticker.Change(Interval, Interval);
    }

    public void Stop()
    {
        ticker.Change(Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
    }

    public void ClockResync()
    {
        // Restarting the timer makes the next pulse come one full Interval from now.
        Start();
    }

    private void OnTick(object? obj)
    {
        Pulse?.Invoke(this, EventArgs.Empty);
    }

    public void Dispose()
    {
        ticker.Dispose();
    }
}
