/*
 * Stand-in for FastReport's simple PDF export (see Report.cs): one PDF page per prepared page,
 * through SkiaSharp's PDF document.
 */
using SkiaSharp;

namespace FastReport.Export.PdfSimple;

public class PDFSimpleExport : ExportBase
{
    protected override void Write(Report report, Stream stream)
    {
        using var document = SKDocument.CreatePdf(stream);
        for (var i = 0; i < report.PreparedPages.Count; i++)
        {
            var canvas = document.BeginPage(report.PageSize.Width, report.PageSize.Height);
            report.DrawPage(canvas, i);
            document.EndPage();
        }
        document.Close();
    }
}
