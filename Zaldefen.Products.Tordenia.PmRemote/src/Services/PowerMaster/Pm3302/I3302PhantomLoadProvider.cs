/*
 * Declares the phantom (simulated) load operations of a 3302 analyzer and the bit flags its
 * waveform generator (WFG) reports. Every async member only wraps its synchronous partner in
 * Task.Run. An implementer therefore supplies HasWfg, InitPhantomLoad, RunPhantomLoad,
 * StopPhantomLoad and the WfgStatusUpdate event, and any exception surfaces when the returned task
 * is awaited. Stabilization progress reaches callers through the event rather than through return
 * values. WfgMaxCurrent defaults to 5.0 unless an implementation overrides it.
 */
using ObveDex.Data.Entities.Tests.Setups;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Messaging.Pm3302.Tests;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;

/// <summary>
/// Defines a client that can accomplish test operations with a 3302 installation.
/// </summary>
public interface I3302PhantomLoadProvider
{
    /// <summary>
    /// WFG status flags.
    /// </summary>
    [Flags]
    public enum WfgStatus : uint
    {
        /// <summary>
        /// The low twelve bits hold one flag per phase quantity: bits 0 to 5 are angle flags and
        /// bits 6 to 11 are amplitude flags, each group in the order VA, IA, VB, IB, VC, IC.
        /// </summary>
        VA_ANGLE = 0x00000001,
        IA_ANGLE = 0x00000002,
        VB_ANGLE = 0x00000004,
        IB_ANGLE = 0x00000008,
        VC_ANGLE = 0x00000010,
        IC_ANGLE = 0x00000020,
        VA_AMPLITUDE = 0x00000040,
        IA_AMPLITUDE = 0x00000080,
        VB_AMPLITUDE = 0x00000100,
        IB_AMPLITUDE = 0x00000200,
        VC_AMPLITUDE = 0x00000400,
        IC_AMPLITUDE = 0x00000800,
        WFG_EXTERN_VOLAGE = 0x00200000,
        WFG_EXTERN_CURRENT = 0x00400000,
        /// <summary>
        /// Combines voltage and current to 0x00600000; WFG_EXTERN below is an alias for this value
        /// and leaves out the signal bit 0x00800000.
        /// </summary>
        WFG_EXTERN_POWER = (WFG_EXTERN_VOLAGE | WFG_EXTERN_CURRENT),
        WFG_EXTERN_SIGNAL = 0x00800000,
        WFG_EXTERN = WFG_EXTERN_POWER,
        ERROR_FLAG = 0x80000000,
        /// <summary>
        /// Because NO_ERROR is zero, HasFlag(NO_ERROR) is true for every value, so test for it with
        /// equality.
        /// </summary>
        NO_ERROR = 0,
        COMM_FAILED = 0x10000000,
        STEPPING_I = 0x00100000,
        CMUX_ERROR = 0x00080000,
        UNSUPPORTED = 0x00040000,
        BAD_CHANNEL = 0x00020000,
        NO_AC_POWER = 0x00010000,
        FIELD_ERROR_FLAG = 0x00008000,
        THD_ERROR_FLAG = 0x00004000,
        OVERDRIVE_ERROR_FLAG = 0x00002000,
        NO_SIGNAL = 0x00001000,
        /// <summary>
        /// These masks combine several bits, and HasFlag with a mask needs every bit set; use
        /// (status &amp; mask) != 0 to detect any one of them.
        /// </summary>
        HAS_VOLTAGE_ANGLE_ERROR = VA_ANGLE | VB_ANGLE | VC_ANGLE,
        HAS_CURRENT_ANGLE_ERROR = IA_ANGLE | IB_ANGLE | IC_ANGLE,
        HAS_ANGLE_ERROR = HAS_VOLTAGE_ANGLE_ERROR | HAS_CURRENT_ANGLE_ERROR,
        HAS_VOLTAGE_AMPITUDE_ERROR = VA_AMPLITUDE | VB_AMPLITUDE | VC_AMPLITUDE,
        HAS_CURRENT_AMPITUDE_ERROR = IA_AMPLITUDE | IB_AMPLITUDE | IC_AMPLITUDE,
        HAS_AMPITUDE_ERROR = HAS_VOLTAGE_AMPITUDE_ERROR | HAS_CURRENT_AMPITUDE_ERROR,
        /// <summary>
        /// Evaluates to 0x107F7000; FIELD_ERROR_FLAG, ERROR_FLAG, WFG_EXTERN_SIGNAL and the angle
        /// and amplitude bits are not part of it.
        /// </summary>
        CANT_CHECK = COMM_FAILED | WFG_EXTERN | STEPPING_I | CMUX_ERROR | UNSUPPORTED | BAD_CHANNEL | NO_AC_POWER | THD_ERROR_FLAG | OVERDRIVE_ERROR_FLAG | NO_SIGNAL
    }

    /// <summary>
    /// True if the provider supports WFG-based phantom loads.
    /// </summary>
    bool HasWfg { get; }

    /// <summary>
    /// The maximum permissable WFG amperage.
    /// </summary>
    double WfgMaxCurrent => 5.0;

    /// <summary>
    /// Initializes the analyzer's phantom load test.
    /// </summary>
    /// <param name="setup">The setup data for the test.</param>
    Task InitPhantomLoadAsync(PhantomLoadSetup setup)
        => Task.Run(() => InitPhantomLoad(setup));

    /// <summary>
    /// Initializes the analyzer's phantom load test.
    /// </summary>
    /// <param name="setup">The setup data for the test.</param>
    void InitPhantomLoad(PhantomLoadSetup setup);

    /// <summary>
    /// Runs a phantom load setup point in parallel.
    /// </summary>
    /// <param name="setup">The setup data for the test.</param>
    Task RunPhantomLoadAsync(PhantomLoadSetup setup, int index)
        => Task.Run(() => RunPhantomLoad(setup, index));

    /// <summary>
    /// Runs a phantom load setup point.
    /// </summary>
    /// <param name="setup">The setup data for the test.</param>
    void RunPhantomLoad(PhantomLoadSetup setup, int index);

    /// <summary>
    /// Cycles known WFG outputs, if available, on all axes to 0.
    /// </summary>
    async Task StopPhantomLoadAsync() 
        => await Task.Run(StopPhantomLoad);

    /// <summary>
    /// Cycles known WFG outputs, if available, on all axes to 0.
    /// </summary>
    void StopPhantomLoad();

    /// <summary>
    /// Triggered when stabilization has been detected.
    /// </summary>
    event EventHandler<WfgStabilizationUpdate> WfgStatusUpdate;
}
