/*
 * The waveform graph of the report tabs: Tordenia.Drawing's WaveformGraph (combined and per-phase
 * voltage/current traces) as an IGraphViewModel, with the notice shown when a test's waveform data
 * is missing.
 */
namespace Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs;

public class WaveformGraphViewModel : global::Tordenia.Drawing.Graphs.WaveformGraph, IGraphViewModel
{
    /// <summary>
    /// Returns a separate error view model carrying the missing-waveform-data message, for use in
    /// place of a waveform graph.
    /// </summary>
    public static IGraphViewModel GetMissingDataGraph()
    {
        return new DataGraphErrorViewModel(Zaldefen.Products.Tordenia.PmRemote.Properties.Strings.Err_MissingWaveformData);
    }
}
