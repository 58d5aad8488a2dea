/*
 * Carries one pulse-detection result. Success is derived rather than stored: it is true when
 * ErrorString is empty or whitespace.
 */
using System;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Messaging.Pm3302.Tests;

public class MeterPulseDetectUpdateMessage
{
    public string ErrorString { get; init; } = String.Empty;
    public bool Success => String.IsNullOrWhiteSpace(ErrorString);
    public bool PulseDetected { get; init; }
}
