/*
 * Holds voltage-transformer ratio test results as a single per-phase result paired with its result
 * flags.
 */
using System;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Client.Model;


public interface IPtRatioTestResults
{
    I3302TransformerTestProvider.TransformerTestResult Flags { get; }

    /// <summary>
    /// Unlike the current-transformer results, this is one result rather than a list.
    /// </summary>
    TransformerRatioTestPhaseResult Result { get; }
}
