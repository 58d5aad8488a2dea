/*
 * Holds one step of waveform stabilization status as WfgStabilizationDetector builds it. Its
 * properties are fixed once initialization is done.
 */
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Messaging.Pm3302.Tests;

public class WfgStabilizationUpdate
{
	public bool IsFinal { get; init; }

	public bool IsError { get; init; }

	public string? Status { get; init; }

	public I3302PhantomLoadProvider.WfgStatus StatusCode { get; init; }
}
