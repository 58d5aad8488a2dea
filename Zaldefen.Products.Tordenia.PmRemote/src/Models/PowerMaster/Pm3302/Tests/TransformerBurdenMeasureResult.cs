/*
 * One CT or PT burden measurement as the analyzer reports it: measured, wire and total burden,
 * voltage and current, the wire length (null when none was given) and diameter, and pass/fail.
 */
namespace Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302.Tests;

public class TransformerBurdenMeasureResult
{
    public double MeasuredBurden { get; init; }
    public double? WireBurden { get; init; }
    public double TotalBurden { get; init; }
    public double Voltage { get; init; }
    public double Current { get; init; }
    public double? WireLength { get; init; }
    public double WireDiameter { get; init; }
    public bool Passed { get; init; }
}
