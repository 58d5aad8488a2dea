/*
 * Stand-in for AvaloniaUI.PrintToPDF (not served): writes each given visual as one PDF page the size
 * of its bounds (1 device-independent pixel = 1 point). The visual is rendered at 192 dpi into a
 * RenderTargetBitmap and that picture is placed on the page of SkiaSharp's PDF document.
 */
using Avalonia;
using Avalonia.Media.Imaging;
using SkiaSharp;

namespace AvaloniaUI.PrintToPDF;

public static class Print
{
    private const double DPI = 192;

    public static void ToFile(string fileName, params Visual[] visuals)
    {
        using var stream = File.Create(fileName);
        using var document = SKDocument.CreatePdf(stream);
        foreach (var visual in visuals)
        {
            var size = visual.Bounds.Size;
            var canvas = document.BeginPage((float)size.Width, (float)size.Height);
            var pixels = new PixelSize(Math.Max(1, (int)Math.Ceiling(size.Width * DPI / 96)), Math.Max(1, (int)Math.Ceiling(size.Height * DPI / 96)));
            using (var rendered = new RenderTargetBitmap(pixels, new Vector(DPI, DPI)))
            using (var png = new MemoryStream())
            {
                rendered.Render(visual);
                rendered.Save(png);
                png.Position = 0;
                using var picture = SKBitmap.Decode(png);
                canvas.DrawBitmap(picture, SKRect.Create(0, 0, (float)size.Width, (float)size.Height));
            }
            document.EndPage();
        }
        document.Close();
    }
}
