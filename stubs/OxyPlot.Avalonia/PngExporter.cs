/*
 * Stand-in for OxyPlot.Avalonia's PngExporter: hands the drawing to OxyPlot.SkiaSharp's PngExporter and,
 * when a Background is set, lays the drawn plot over that colour.
 */
using System.IO;
using SkiaSharp;

namespace OxyPlot.Avalonia
{
    public class PngExporter
    {
        public int Width { get; set; } = 600;
        public int Height { get; set; } = 400;
        public OxyColor Background { get; set; } = OxyColors.Undefined;

        public void Export(IPlotModel model, Stream stream)
        {
            var skia = new OxyPlot.SkiaSharp.PngExporter { Width = Width, Height = Height };
            if (Background.IsInvisible())
            {
                skia.Export(model, stream);
                return;
            }

            using var plot = new MemoryStream();
            skia.Export(model, plot);
            plot.Position = 0;
            using var drawn = SKBitmap.Decode(plot);
            using var bitmap = new SKBitmap(drawn.Width, drawn.Height);
            using (var canvas = new SKCanvas(bitmap))
            {
                canvas.Clear(new SKColor(Background.R, Background.G, Background.B, Background.A));
                canvas.DrawBitmap(drawn, 0, 0);
            }
            using var image = SKImage.FromBitmap(bitmap);
            image.Encode(SKEncodedImageFormat.Png, 100).SaveTo(stream);
        }
    }
}
