/*
 * Writes the chosen kinds of test results from a set of master test records into one CSV file the
 * user picks. Each enabled kind (the Export flags of CsvExportBase) is written in turn by its own
 * exporter, as its own block of rows with that exporter's header, in the order the directory and
 * archive exporters use. Cancelling the file selector ends the export with nothing written.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using Zaldefen.Common.Collections;
using ObveDex.Data.Entities.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export.Csv;

[Display(Name = "Single .csv File")]
internal class SingleFileCsvExportService : CsvExportBase
{
    public override async Task<FileSystemInfo?> ExportTestDataAsync(IEnumerable<MasterTestRecord> records,
        ITestDataExportService.FileSelector fileSelector,
        ITestDataExportService.DirectorySelector directorySelector)
    {
        var file = await fileSelector(Tuple.Create(Strings.FileType_Csv, "csv"));
        if (file == null) return null;
        Trace.WriteLine($"Exporting Selected Tests to file:  {file}");

        await using var writer = new StreamWriter(file.FullName, false);
        if (ExportCustomerLoadTests)
            await CustomerLoadExporter.WriteDataAsync(writer, records.Collapse(x => x.CustomerLoadTests));
        if (ExportCustomerDemandTests)
            await CustomerDemandExporter.WriteDataAsync(writer, records.Collapse(x => x.CustomerDemandIntervalTests.Collapse(c => c.Tests)));
        if (ExportOverallTests)
            await OverallExporter.WriteDataAsync(writer, records.Collapse(x => x.OverallTests));
        if (ExportPhantomLoadTests)
            await PhantomLoadExporter.WriteDataAsync(writer, records.Collapse(x => x.PhantomLoadTests.Collapse(c => c.Tests)));
        if (ExportCtRatioTests)
            await CtRatioExporter.WriteDataAsync(writer, records.Collapse(x => x.CtRatioTests));
        if (ExportPtRatioTests)
            await PtRatioExporter.WriteDataAsync(writer, records.Collapse(x => x.PtRatioTests));
        if (ExportCtBurdenTests)
            await CtBurdenExporter.WriteDataAsync(writer, records.Collapse(x => x.CtBurdenMeasures));
        if (ExportPtBurdenTests)
            await PtBurdenExporter.WriteDataAsync(writer, records.Collapse(x => x.PtBurdenMeasures));
        return file;
    }
}
