/*
 * Stand-in for FastReport's exports (see Report.cs): each writes the prepared pages of a report,
 * preparing it first when that has not been done.
 */
namespace FastReport.Export;

public abstract class ExportBase
{
    public void Export(Report report, Stream stream)
    {
        if (report.PreparedPages == null)
            report.Prepare();
        Write(report, stream);
    }

    public void Export(Report report, string fileName)
    {
        using var stream = File.Create(fileName);
        Export(report, stream);
    }

    protected abstract void Write(Report report, Stream stream);
}
