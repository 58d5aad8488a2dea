/*
 * Stand-in for FastReport's image export (see Report.cs): all prepared pages one under another in a
 * single picture at Resolution dots per inch on white. SkiaSharp encodes only PNG and JPEG, so Jpeg
 * gives a JPEG and every other format (Bmp included) a PNG; readers such as Avalonia's Bitmap take
 * either.
 */
using SkiaSharp;

namespace FastReport.Export.Image;

public enum ImageExportFormat
{
    Bmp,
    Png,
    Jpeg,
    Gif,
    Tiff,
    Metafile,
}

public class ImageExport : ExportBase
{
    public ImageExportFormat ImageFormat { get; set; } = ImageExportFormat.Jpeg;

    public int Resolution { get; set; } = 96;

    protected override void Write(Report report, Stream stream)
    {
        var scale = Resolution / 72f;
        var pageHeight = (int)Math.Ceiling(report.PageSize.Height * scale);
        using var picture = new SKBitmap((int)Math.Ceiling(report.PageSize.Width * scale), pageHeight * report.PreparedPages.Count);
        using (var canvas = new SKCanvas(picture))
        {
            canvas.Clear(SKColors.White);
            for (var i = 0; i < report.PreparedPages.Count; i++)
            {
                canvas.Save();
                canvas.Translate(0, i * pageHeight);
                canvas.Scale(scale);
                report.DrawPage(canvas, i);
                canvas.Restore();
            }
        }
        var format = ImageFormat == ImageExportFormat.Jpeg ? SKEncodedImageFormat.Jpeg : SKEncodedImageFormat.Png;
        picture.Encode(stream, format, 90);
    }
}
