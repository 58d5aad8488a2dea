/*
 * One point of a CT or PT ratio test on one phase: the burden added, measured ratio and its error,
 * phase error, their pass flags, primary and secondary readings and the nameplate ratio.
 */
namespace Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302.Tests;

public class TransformerRatioTestPhaseResult
{
    public double AddedBurden { get; init; }
    public double MeasuredRatio { get; init; }
    public double RatioError { get; init; }
    public bool PassedRatio { get; init; }
    public double PhaseError { get; init; }
    public bool PassedPhase { get; init; }
    public double Primary { get; init; }
    public double Secondary { get; init; }
    public double NameplatePrimary { get; init; }
}
