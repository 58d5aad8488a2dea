/*
 * The settings a CT ratio test is started with: the maximum burden, the CT wrap count and the
 * transformer test mode.
 */
using ObveDex.Model;

namespace Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Tests;

public interface ICtRatioTestSetup
{
    double MaxBurden { get; }
    int Wraps { get; }
    TransformerTestMode TestMode { get; }
}
