/*
 * Declares the CT and PT ratio test operations: reconcile the probe channels, then start a test
 * for one phase. The shorter StartCtRatioTest overloads fill in TransformerTestMode.RatioOnly
 * and a maximum burden of 0. Synchronous members do the work, and the async ones wrap them in
 * Task.Run. CheckResults turns primary and secondary readings into TransformerTestResult flags,
 * and GetLocalizedErrors turns those flags into display strings.
 */
using ObveDex.Model;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Client.Model;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;

/// <summary>
/// Defines a client that can accomplish test operations with a 3302 installation.
/// </summary>
public interface I3302TransformerTestProvider
{
    /// <summary>
    /// Defines a collection of transformer testing error codes.
    /// </summary>
    [Flags]
    public enum TransformerTestResult
    {
        /// <summary>
        /// OK.
        /// </summary>
        OK = 0,

        /// <summary>
        /// Burden Cooldown Waiting.
        /// </summary>
        BurdenCooldown = 0b000001,

        /// <summary>
        /// Exceeds Limit.
        /// </summary>
        ExceedsAmperage = 0b000010,

        /// <summary>
        /// Phase Polarity Error
        /// </summary>
        PhasePolarity = 0b000100,

        /// <summary>
        /// Cross Phase Polarity Error
        /// </summary>
        CrossPhase = 0b001000,

        /// <summary>
        /// Low Secondary
        /// </summary>
        LowSecondary = 0b010000,

        /// <summary>
        /// Low Primary
        /// </summary>
        LowPrimary = 0b100000
    }

    /// <summary>
    /// Gets a collection of CT burdens that can be measured by the burden.
    /// </summary>
    IReadOnlyList<double> CtBurdens { get; }
    
    /// <summary>
    /// Reconciles the channel list to fetch a set of potential probes for CT ratio testing.
    /// </summary>
    Task<IProbeChannelList> ReconcileCtRatioTestProbesAsync() 
        => Task.Run(ReconcileCtRatioTestProbes);

    /// <summary>
    /// Reconciles the channel list to fetch a set of potential probes for CT ratio testing.
    /// </summary>
    IProbeChannelList ReconcileCtRatioTestProbes();

    /// <summary>
    /// Begins a CT ratio test.
    /// </summary>
    ICtRatioTestResults StartCtRatioTest(PhaseIndex phaseIndex, int ctWraps)
        => StartCtRatioTest(phaseIndex, ctWraps, testMode: TransformerTestMode.RatioOnly, 0);

    /// <summary>
    /// Begins a CT ratio test.
    /// </summary>
    ICtRatioTestResults StartCtRatioTest(PhaseIndex phaseIndex, int ctWraps, TransformerTestMode testMode, double maxCtBurden);

    /// <summary>
    /// Begins a CT ratio test.
    /// </summary>
    Task<ICtRatioTestResults> StartCtRatioTestAsync(PhaseIndex phaseIndex, int ctWraps) 
        => StartCtRatioTestAsync(phaseIndex, ctWraps, TransformerTestMode.RatioOnly, 0);

    /// <summary>
    /// Begins a CT ratio test.
    /// </summary>
    Task<ICtRatioTestResults> StartCtRatioTestAsync(PhaseIndex phaseIndex, int ctWraps, TransformerTestMode testMode, double maxCtBurden)
        => Task.Run(() => StartCtRatioTest(phaseIndex, ctWraps, testMode, maxCtBurden));

    /// <summary>
    /// Reconciles the channel list to fetch a set of potential probes for PT ratio testing.
    /// </summary>
    Task<IProbeChannelList> ReconcilePtRatioTestProbesAsync() 
        => Task.Run(ReconcilePtRatioTestProbes);

    /// <summary>
    /// Reconciles the channel list to fetch a set of potential probes for PT ratio testing.
    /// </summary>
    IProbeChannelList ReconcilePtRatioTestProbes();

    /// <summary>
    /// Begins a PT ratio test.
    /// </summary>
    Task<IPtRatioTestResults> StartPtRatioTestAsync(PhaseIndex phaseIndex) 
        => Task.Run(() => StartPtRatioTest(phaseIndex));

    /// <summary>
    /// Begins a PT ratio test.
    /// </summary>
    IPtRatioTestResults StartPtRatioTest(PhaseIndex phaseIndex);

    /// <summary>
    /// Processes the values and reports if an error was detected.
    /// </summary>
    static TransformerTestResult CheckResults(double pValue, double pPhase, double sValue, double sPhase, double pThreshold, double sThreshold)
    {
        // Starts from OK (0) and ORs in each condition on its own, so one result can carry several
        // flags, such as polarity together with low primary.
        var result = TransformerTestResult.OK;
        // The difference is not wrapped into 0 to 360, so only its absolute value matters; for
        // example, phases 10 and 190 give 180, as do 350 and 170.
        var phaseDifference = Math.Abs(pPhase - sPhase);
        // A difference from 170 to 190 inclusive, about half a turn, marks reversed polarity.
        if (phaseDifference is <= 190 and >= 170)
            result |= TransformerTestResult.PhasePolarity;

        // Here "and" binds tighter than "or", so the bands are 100 to 160 and 200 to 260; for
        // example, 120 sets CrossPhase, while 165, 30 or 300 add no phase flag.
        if (phaseDifference is <= 160 and >= 100 or <= 260 and >= 200)
            result |= TransformerTestResult.CrossPhase;
        
        // The comparison is strict, so a reading equal to its threshold counts as adequate.
        if(pValue < pThreshold)
            result |= TransformerTestResult.LowPrimary;

        if(sValue < sThreshold)
            result |= TransformerTestResult.LowSecondary;

        // BurdenCooldown and ExceedsAmperage are never set by this method.
        return result;
    }
}

/// <summary>
/// A collection of transformer test error code extensions.
/// </summary>
public static class TransformerTestErrorExtensions
{
    /// <summary>
    /// Resolves the collection of localized error messages with the transformer test error code.
    /// </summary>
    public static IReadOnlyCollection<string> GetLocalizedErrors(this I3302TransformerTestProvider.TransformerTestResult code)
    {
        // Messages are added in fixed flag order, one per set flag.
        var l = new List<string>();
        if (code.HasFlag(I3302TransformerTestProvider.TransformerTestResult.BurdenCooldown))
            l.Add(Zaldefen.Products.Tordenia.PmRemote.Properties.Strings.ErrStr_Trans_BurdenCooldown);
        if (code.HasFlag(I3302TransformerTestProvider.TransformerTestResult.ExceedsAmperage))
            l.Add(Zaldefen.Products.Tordenia.PmRemote.Properties.Strings.ErrStr_Trans_MaxAmp);
        if (code.HasFlag(I3302TransformerTestProvider.TransformerTestResult.PhasePolarity))
            l.Add(Zaldefen.Products.Tordenia.PmRemote.Properties.Strings.ErrStr_Trans_Polarity);
        if (code.HasFlag(I3302TransformerTestProvider.TransformerTestResult.CrossPhase))
            l.Add(Zaldefen.Products.Tordenia.PmRemote.Properties.Strings.ErrStr_Trans_CrossPhase);
        if (code.HasFlag(I3302TransformerTestProvider.TransformerTestResult.LowSecondary))
            l.Add(Zaldefen.Products.Tordenia.PmRemote.Properties.Strings.ErrStr_Trans_LoSecondary);
        if (code.HasFlag(I3302TransformerTestProvider.TransformerTestResult.LowPrimary))
            l.Add(Zaldefen.Products.Tordenia.PmRemote.Properties.Strings.ErrStr_Trans_LoPrimary);
        // A nonzero code that matched none of the checks above, such as an undefined bit cast in
        // as 64, still yields a single unknown-error message.
        if(l.Count == 0 && code != I3302TransformerTestProvider.TransformerTestResult.OK)
            l.Add(Zaldefen.Products.Tordenia.PmRemote.Properties.Strings.ErrStr_Trans_Unknown);
        // An OK code returns an empty list.
        return l;
    }
}
