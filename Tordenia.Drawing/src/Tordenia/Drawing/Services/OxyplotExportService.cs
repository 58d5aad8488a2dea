/*
 * Renders an OxyPlot model to a PNG with a white background, writing it into a stream, a file or a
 * byte array. The file and byte-array overloads both delegate to the stream overload.
 */
using OxyPlot;

using System.IO;
using System.Linq;

namespace Tordenia.Drawing.Services;

public static class OxyplotExportService
{
    public static void Export(PlotModel model, Stream stream, int width = 1920, int height = 1080)
    {
        var exporter = new OxyPlot.Avalonia.PngExporter
        {
            Width = width,
            Height = height,
            Background = OxyColors.White
        };
        exporter.Export(model, stream);
    }

    public static void Export(PlotModel model, string file_path, int width = 1920, int height = 1080)
    {

        // File.Create overwrites any existing file at the path, and the file is closed once the
        // PNG is written.
        using (var fs = File.Create(file_path))
            Export(model, fs, width, height);
    }

    public static byte[] ExportBytes(PlotModel model, int width = 1920, int height = 1080)
    {
        using (var ms = new MemoryStream())
        {
            Export(model, ms, width, height);
            return ms.ToArray();
        }
    }
}
