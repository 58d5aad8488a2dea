using Tordenia.Drawing;
using Tordenia.Drawing.Graphs;
using Tordenia.Drawing.Services;
using Tordenia.Zera;
using ObveDex.Data.Model;
using ObveDex.Data.Entities.Tests.Files;

namespace Zaldefen.Products.Tordenia.PmRemote.Services;

/// <summary>
/// Renders each phase of a recorded file as a separate PNG, so a caller gets three images per call
/// rather than one combined chart.
/// </summary>
public static class WaveformHarmonicService
{

    /// <summary>
    /// Generates a byte array graph for the specified harmonic file.
    /// </summary>
    /// <param name="file">The harmonic file.</param>
    /// <param name="width">The width of the graph. Default is 1920.</param>
    /// <param name="height">The height of the graph. Default is 1080.</param>
    /// <returns>A byte array representing the generated graph.</returns>
    public static PhaseMapping<byte[]> GetHarmonicGraph(HarmonicFile file, int width = 1920, int height = 1080)
    {
        // Each phase slot stays at its default until the matching export below completes; an
        // exception leaves the result unreturned rather than partially filled.
        var graphs = new PhaseMapping<byte[]>();

        var harmonicDataReader = new HarmonicDataReader();
        var harmonicGraph = new HarmonicGraph();

        // The reader owns the file stream and disposes it after all three phases are rendered, so
        // the data must be fully read before the block ends.
        using (var reader = new BinaryReader(file.OpenRead()))
        {
            var data = harmonicDataReader.ReadHarmonicData(reader);
            // LoadData clears the dummy bars the constructor puts in, so only phases enabled in
            // the file show data.
            harmonicGraph.LoadData(data);

            // A fresh stream per phase keeps each PNG's bytes separate; reusing one would append
            // the next image to the previous one.
            using (var ms = new MemoryStream())
            {
                OxyplotExportService.Export(harmonicGraph.PhaseGraph1, ms, width, height);
                graphs.A_Phase = ms.ToArray();
            }

            using (var ms = new MemoryStream())
            {
                OxyplotExportService.Export(harmonicGraph.PhaseGraph2, ms, width, height);
                graphs.B_Phase = ms.ToArray();
            }

            using (var ms = new MemoryStream())
            {
                OxyplotExportService.Export(harmonicGraph.PhaseGraph3, ms, width, height);
                graphs.C_Phase = ms.ToArray();
            }

            return graphs;
        }
    }

    /// <summary>
    /// Generates a byte array representation of a waveform graph based on the given file.
    /// </summary>
    /// <param name="file">The file containing the waveform data.</param>
    /// <returns>A byte array representing the generated waveform graph.</returns>
    public static PhaseMapping<byte[]> GetWaveformGraph(WaveformFile file, int width = 1920, int height = 1080)
    {
        var graphs = new PhaseMapping<byte[]>();
        var waveDataReader = new WaveformDataReader();
        var waveGraph = new WaveformGraph();

        // Same layout as the harmonic export: read once, then render PhaseGraph1 to 3 as phases A
        // to C.
        using (var reader = new BinaryReader(file.OpenRead()))
        {
            var data = waveDataReader.ReadWaveformData(reader);
            waveGraph.LoadData(data);

            using (var ms = new MemoryStream())
            {
                OxyplotExportService.Export(waveGraph.PhaseGraph1, ms, width, height);
                graphs.A_Phase = ms.ToArray();
            }

            using (var ms = new MemoryStream())
            {
                OxyplotExportService.Export(waveGraph.PhaseGraph2, ms, width, height);
                graphs.B_Phase = ms.ToArray();
            }

            using (var ms = new MemoryStream())
            {
                OxyplotExportService.Export(waveGraph.PhaseGraph3, ms, width, height);
                graphs.C_Phase = ms.ToArray();
            }

            return graphs;
        }
    }
}
