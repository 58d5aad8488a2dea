using ObveDex.Model;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302.Tests;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;

/// <summary>
/// Defines a client that can accomplish test operations with a 3302 installation.
/// </summary>
public interface I3302TransformerBurdenMeasureProvider
{
    /// <summary>
    /// Begins a CT burden measurement.
    /// </summary>
    TransformerBurdenMeasureResult StartCtBurdenMeasure(PhaseIndex phaseIndex, double? wireL, double wireD);

    /// <summary>
    /// Begins a CT burden measurement.
    /// </summary>
    public async Task<TransformerBurdenMeasureResult> StartCtBurdenMeasureAsync(PhaseIndex phaseIndex, double? wireL, double wireD) 
        => await Task.Run(() => StartCtBurdenMeasure(phaseIndex, wireL, wireD));    
    
    /// <summary>
    /// Begins a PT burden measurement.
    /// </summary>
    TransformerBurdenMeasureResult StartPtBurdenMeasure(PhaseIndex phaseIndex, double? wireL, double wireD);

    /// <summary>
    /// Begins a PT burden measurement.
    /// </summary>
    public async Task<TransformerBurdenMeasureResult> StartPtBurdenMeasureAsync(PhaseIndex phaseIndex, double? wireL, double wireD)
        => await Task.Run(() => StartPtBurdenMeasure(phaseIndex, wireL, wireD));
}
