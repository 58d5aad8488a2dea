/*
 * Settings for a CT ratio test: a maximum burden, a wrap count defaulting to one, and a test mode
 * defaulting to auto-range.
 */
using ObveDex.Data.Entities.Tests.Setups;
using ObveDex.Model;

namespace Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Tests;

public class CtRatioTestSetup : ICtRatioTestSetup
{
    public double MaxBurden { get; set; } 
    public int Wraps { get; set; } = 1;
    public TransformerTestMode TestMode { get; set; } = TransformerTestMode.BurdenPlusRatio;
}
