/*
 * Simulates device response time by blocking the calling thread for a fixed or given delay. The
 * three static latencies are shared by every instance, so changing one alters the delay of every
 * simulated call.
 */
using Zaldefen.Products.Tordenia.PmRemote.Models;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;

namespace Zaldefen.Products.Tordenia.PmRemote.Design.Services.PowerMaster;

public class Dummy3302ServiceBase
{
    public static int LatencyMs { get; set; } = 1000;
    public static int LatencyMsLong { get; set; } = 4000;
    public static int LatencyMsShort { get; set; } = 500;

    public Dummy3302ServiceBase()
    {
    }

    public void PseudoWait()
    {
        this.PseudoWait(LatencyMs);
    }

    public void PseudoWaitLong()
    {
        this.PseudoWait(LatencyMsLong);
    }

    public void PseudoWaitShort()
    {
        this.PseudoWait(LatencyMsShort);
    }

    public void PseudoWait(int latency)
    {
        // Thread.Sleep blocks the caller, so calling this on the UI thread freezes the interface
        // for the whole delay.
        Thread.Sleep(latency);
    }

    public void PseudoWait(TimeSpan latency)
    {
        Thread.Sleep(latency);
    }
}
