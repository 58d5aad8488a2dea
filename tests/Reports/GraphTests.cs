/*
 * Vector diagram and harmonic, waveform and CT trend graph images, each decoded back with
 * SkiaSharp. The harmonic and waveform files are built here in the analyzer's binary layout.
 */
using ObveDex.Data.Entities.Tests.Files;
using ObveDex.Model;
using OxyPlot;
using SkiaSharp;
using Tordenia.Drawing.Graphs;
using Tordenia.Drawing.VectorDiagram;
using Zaldefen.Common.Math;
using Zaldefen.Products.Tordenia.PmRemote.Services;

namespace Tests.Reports;

public class GraphTests
{
    [Fact]
    public void VectorDiagramPngFromPhaseValues()
    {
        var png = new VectorDiagramGenerator(600, 600).DrawVectorToByteArray(
            new PhaseValueSet<MagPhase>(new MagPhase(230, 0), new MagPhase(230, 120), new MagPhase(230, 240)),
            new PhaseValueSet<MagPhase>(new MagPhase(5, 30), new MagPhase(5, 150), new MagPhase(5, 270)),
            new PhaseValueSet<bool>(true), new PhaseValueSet<bool>(true, true, false));

        using var image = SKBitmap.Decode(png);
        Assert.Equal((600, 600), (image.Width, image.Height));
        // Angles turn clockwise on screen: Va runs right from the centre, Vb down-left, Ia
        // (half length) down-right; Ic, straight up, is hidden.
        Assert.Equal(SKColors.Red, image.GetPixel(500, 300));
        Assert.Equal(SKColors.Yellow, image.GetPixel(200, 473));
        Assert.Equal(SKColors.Red, image.GetPixel(400, 358));
        Assert.Equal(SKColors.White, image.GetPixel(305, 220));
    }

    [Fact]
    public void HarmonicWaveformAndTrendPngsFromTestData()
    {
        var harmonics = WaveformHarmonicService.GetHarmonicGraph(new HarmonicFile { Data = AnalyzerFile(harmonic: true) }, 640, 360);
        var waveforms = WaveformHarmonicService.GetWaveformGraph(new WaveformFile { Data = AnalyzerFile(harmonic: false) }, 640, 360);
        var trend = new TrendGraph("Ratio Error / Burden", "Ratio Error", "0.00Ω", "0.00%", 768, 432);
        trend.AddSeries(new[] { Tuple.Create(0.1, 0.2), Tuple.Create(0.5, 0.3), Tuple.Create(1.0, 0.6) }, "A", OxyColors.Red);

        // Phase A draws red, B yellow, C blue (voltage bars and traces).
        AssertPicture(harmonics.A_Phase, 640, 360, SKColors.Red);
        AssertPicture(harmonics.C_Phase, 640, 360, SKColors.Red);
        AssertPicture(waveforms.A_Phase, 640, 360, SKColors.Red);
        AssertPicture(waveforms.B_Phase, 640, 360, SKColors.Yellow);
        AssertPicture(waveforms.C_Phase, 640, 360, SKColors.Blue);
        AssertPicture(trend.Print(), 768, 432, SKColors.Red);
    }

    private static void AssertPicture(byte[] png, int width, int height, SKColor drawn)
    {
        using var image = SKBitmap.Decode(png);
        Assert.Equal((width, height), (image.Width, image.Height));
        Assert.Contains(drawn, image.Pixels);
    }

    /// <summary>
    /// Channels 0-5 are Va, Ia, Vb, Ib, Vc, Ic, shown as three voltage/current display pairs.
    /// A harmonic file then holds 20 harmonics per channel; a waveform file 2048 samples (two cycles).
    /// </summary>
    internal static byte[] AnalyzerFile(bool harmonic)
    {
        var ms = new MemoryStream();
        var w = new BinaryWriter(ms);
        w.Write(1);
        if (harmonic)
            w.Write(0);
        string[] labels = { "Va", "Ia", "Vb", "Ib", "Vc", "Ic" };
        for (var i = 0; i < 16; i++)
        {
            w.Write(new byte[] { (byte)(i < 6 ? i : 255), 0, 0, 0 });
            foreach (var c in (i < 6 ? labels[i] : "").PadRight(4, '\0'))
                w.Write((short)c);
            w.Write((short)0);
        }
        for (var i = 0; i < 36; i++)
            w.Write(0);
        for (var i = 0; i < 3; i++)
        {
            w.Write(2 * i);
            w.Write(2 * i + 1);
            w.Write(0);
            w.Write(new byte[60]);
            w.Write(i);
        }
        w.Write(new byte[520]);
        if (harmonic)
        {
            w.Write(20);
            for (var h = 1; h <= 20; h++)
            {
                w.Write(h);
                for (var ch = 0; ch < 16; ch++)
                    w.Write(ch < 6 ? (ch % 2 == 0 ? 230f : 5f) / h : 0f);
            }
        }
        else
        {
            for (var ch = 0; ch < 6; ch++)
                for (var j = 0; j < 2048; j++)
                    w.Write((int)((ch % 2 == 0 ? 325 : 7) * Math.Sin(4 * Math.PI * j / 2048 - ch / 2 * 2 * Math.PI / 3)));
        }
        return ms.ToArray();
    }
}
