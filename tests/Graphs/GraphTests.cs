/*
 * PmRemote's own vector diagram generator (the one ResourceLocator registers) and its CT
 * error trend and CT accuracy parallelogram controls rendered headless, fed the way the report views'
 * bindings feed them; every image is decoded back with SkiaSharp. Phase colours are the settings'
 * defaults: A red, B gold, C blue.
 */
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Threading;
using ObveDex.Model;
using OxyPlot;
using SkiaSharp;
using Zaldefen.Common.Math;
using Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs;
using Zaldefen.Products.Tordenia.PmRemote.Services;

namespace Tests.Graphs;

public class PmRemoteGraphTests
{
    private static readonly SKColor Gold = SKColor.Parse("#FFD700");

    [Fact]
    public void OxyplotVectorDiagramPngFromPhaseValues()
    {
        var png = new OxyplotVectorDiagramGenerator().DrawVectorToByteArray(
            new PhaseValueSet<MagPhase>(new MagPhase(230, 0), new MagPhase(230, 120), new MagPhase(230, 240)),
            new PhaseValueSet<MagPhase>(new MagPhase(5, 30), new MagPhase(5, 150), new MagPhase(5, 270)),
            new PhaseValueSet<bool>(true, false, true), new PhaseValueSet<bool>(true, false, true));

        using var image = SKBitmap.Decode(png);
        Assert.Equal((400, 400), (image.Width, image.Height));
        // Angles turn clockwise: A (0°, 30°) points right and down-right, C (240°, 270°) up-left
        // and up; phase B is disabled and draws nothing.
        var (red, blue) = (Centre(image, SKColors.Red), Centre(image, SKColors.Blue));
        Assert.True(red.X > blue.X && red.Y > blue.Y, $"red {red}, blue {blue}");
        Assert.DoesNotContain(Gold, image.Pixels);
    }

    [AvaloniaFact]
    public void CtTrendAndParallelogramDrawBoundPhaseResults()
    {
        var trend = new CtErrorTrendGraph();
        var gram = new CtAccuracyParallellogram();
        var window = new Window { Width = 800, Height = 300, Content = new UniformGrid { Columns = 2, Children = { trend, gram } } };
        window.Show();

        DataPoint[] points = { new(0.1, 0.2), new(1, -0.6), new(4, 1.5) };
        trend.SetValue(CtErrorTrendGraph.PhaseResults1Property, points);
        trend.SetValue(CtErrorTrendGraph.SeriesPhase3ColorProperty, OxyColors.Lime);
        trend.SetValue(CtErrorTrendGraph.PhaseResults3Property, points.Select(p => new DataPoint(p.X, -p.Y)).ToArray());
        gram.SetValue(AccuracyParallelogram.PhaseResults2Property, new DataPoint[] { new(-5, 0.99), new(5, 1.01) });
        Dispatcher.UIThread.RunJobs();

        // Largest error 1.5 scales the step table by 10: the last entry above 1.5 is 2.5, halved.
        Assert.Equal(1.25, trend.VerticalAxisMajorStep);
        using var frame = new MemoryStream();
        window.CaptureRenderedFrame()!.Save(frame);
        frame.Position = 0;
        using var image = SKBitmap.Decode(frame);
        Assert.True(Centre(image, SKColors.Red).X < 400);
        Assert.True(Centre(image, SKColors.Lime).X < 400);
        Assert.DoesNotContain(SKColors.Blue, image.Pixels);
        Assert.True(Centre(image, Gold).X > 400);
        window.Close();
    }

    /// <summary>The mean position of the pixels of exactly this colour (there must be some).</summary>
    private static (double X, double Y) Centre(SKBitmap image, SKColor color)
    {
        var pixels = image.Pixels;
        var at = Enumerable.Range(0, pixels.Length).Where(i => pixels[i] == color).ToList();
        Assert.NotEmpty(at);
        return (at.Average(i => i % image.Width), at.Average(i => i / image.Width));
    }
}
