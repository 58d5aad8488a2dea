/*
 * Exposes current-transformer ratio test results as a read-only list of per-phase results, with
 * one set of result flags for the whole list.
 */
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;
using System;
using System.Collections.Generic;
using Avalonia.Controls;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Client.Model;


public interface ICtRatioTestResults: IReadOnlyList<TransformerRatioTestPhaseResult>
{
    I3302TransformerTestProvider.TransformerTestResult Flags { get; }
}
