/*
 * Holds per-phase CT ratio test results as list items, plus one Flags value for the test as a
 * whole.
 */
using System.Collections.Generic;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Client.Model;

public class CtRatioTestResults : List<TransformerRatioTestPhaseResult>, ICtRatioTestResults {
    public I3302TransformerTestProvider.TransformerTestResult Flags{ get; set; }
}
