/*
 * Holds a PT ratio test's single phase result plus a Flags value for the test.
 */
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Client.Model;

public class PtRatioTestResults : IPtRatioTestResults {
    public I3302TransformerTestProvider.TransformerTestResult Flags { get; set; }

    public TransformerRatioTestPhaseResult Result { get; set; }
}
