/*
 * Packs the selected test types into a zip archive, with one CSV entry for each type whose Export
 * flag is set in CsvExportBase. After a zip path is chosen, the file is created or overwritten.
 * Each enabled block then opens its own entry, hands a writer and that type's tests from all
 * records to the matching exporter, and closes the entry before the next block runs. The records
 * sequence is enumerated again by every enabled block. With every flag off, the result is an
 * archive with no entries.
 */
using System.ComponentModel.DataAnnotations;
using System.IO.Compression;
using System.Threading.Tasks;
using Zaldefen.Common.Collections;
using Zaldefen.Common.Services;
using ObveDex.Data.Entities.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export.Csv;

[ZaldefenPlugin("0C52C8CB-E479-4DBD-80D1-8A2FEBB46E12")]
[Display(Name = "Archived .csv Files")]
internal class ArchiveCsvExportService : CsvExportBase
{
    public override async Task<FileSystemInfo?> ExportTestDataAsync(IEnumerable<MasterTestRecord> records,
        ITestDataExportService.FileSelector fileSelector,
        ITestDataExportService.DirectorySelector directorySelector)
    {
        var file = await fileSelector(Tuple.Create(Strings.FileType_Zip, "zip"));

        // A null selection means no path was picked, so nothing is opened and null is returned.
        if (file == null) return null;
        System.Diagnostics.Trace.WriteLine($@"Exporting Selected Tests to archive:  {file}");
        // FileMode.Create truncates an existing file. oStream is declared before zip, so it is
        // disposed after it, which lets the archive finish writing its central directory into a
        // stream that is still open.
        await using var oStream = new FileStream(file.FullName, FileMode.Create);
        using var zip = new ZipArchive(oStream, ZipArchiveMode.Create);

        if (ExportCustomerLoadTests)
        {
            var entry = zip.CreateEntry("CustomerLoad.csv");
            // The writer is disposed at the end of this block, which closes the entry. In Create
            // mode only one entry may be open at a time, so each later CreateEntry call relies on
            // this.
            await using StreamWriter writer = new (entry.Open());
            await CustomerLoadExporter.WriteDataAsync(writer, records.Collapse(x => x.CustomerLoadTests));
        }

        if (ExportCustomerDemandTests)
        {
            var entry = zip.CreateEntry("CustomerDemand.csv");
            await using StreamWriter writer = new (entry.Open());
            // Demand tests sit one level deeper, inside each record's CustomerDemandIntervalTests,
            // so a second Collapse reaches their Tests.
            await CustomerDemandExporter.WriteDataAsync(writer, records.Collapse(x =>
                x.CustomerDemandIntervalTests.Collapse(c => c.Tests)));
        }

        if (ExportOverallTests)
        {
            var entry = zip.CreateEntry("Overall.csv");
            await using StreamWriter writer = new (entry.Open());
            await OverallExporter.WriteDataAsync(writer, records.Collapse(x => x.OverallTests));
        }

        if (ExportPhantomLoadTests)
        {
            var entry = zip.CreateEntry("PhantomLoad.csv");
            await using StreamWriter writer = new (entry.Open());
            await PhantomLoadExporter.WriteDataAsync(writer,
                records.Collapse(x => x.PhantomLoadTests.Collapse(c => c.Tests)));
        }

        if (ExportCtRatioTests)
        {
            var entry = zip.CreateEntry("CtRatio.csv");
            await using StreamWriter writer = new (entry.Open());
            await CtRatioExporter.WriteDataAsync(writer, records.Collapse(x => x.CtRatioTests));
        }

        if (ExportPtRatioTests)
        {
            var entry = zip.CreateEntry("PtRatio.csv");
            await using StreamWriter writer = new (entry.Open());
            await PtRatioExporter.WriteDataAsync(writer, records.Collapse(x => x.PtRatioTests));
        }

        if (ExportCtBurdenTests)
        {
            var entry = zip.CreateEntry("CtBurden.csv");
            await using StreamWriter writer = new (entry.Open());
            await CtBurdenExporter.WriteDataAsync(writer, records.Collapse(x => x.CtBurdenMeasures));
        }

        if (ExportPtBurdenTests)
        {
            var entry = zip.CreateEntry("PtBurden.csv");
            await using StreamWriter writer = new (entry.Open());
            await PtBurdenExporter.WriteDataAsync(writer, records.Collapse(x => x.PtBurdenMeasures));
        }
        return file;
    }
}
