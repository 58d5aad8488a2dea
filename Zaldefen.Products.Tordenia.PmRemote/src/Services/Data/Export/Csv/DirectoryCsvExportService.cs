/*
 * Writes the chosen kinds of test results from a set of master test records into a folder the user
 * picks, with one CSV file for each enabled kind. The directory selector is awaited first, and
 * cancelling it ends the export with nothing written. Each flag from the base class then opens its
 * own file and hands that kind's flattened tests to the matching exporter. The file is closed
 * before the next flag is checked, and all files from one run share a single timestamp in their
 * names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

using Zaldefen.Common.Collections;
using Zaldefen.Common.Services;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Data.Entities.Tests.TransformerTests;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export.Csv
{
    /// <summary>
    /// A <see cref="ITestDataExportService"/> that exports <see cref="MasterTestRecord"/>s to .csv files in a selected directory.
    /// </summary>
    [Display(Name = "Multiple .csv Files")]
    [ZaldefenPlugin("BF244647-9424-4194-851D-A4A278BC9166")]
    internal class DirectoryCsvExportService : CsvExportBase
    {
        ///<inheritdoc cref="ITestDataExportService.ExportTestDataAsync(IEnumerable{MasterTestRecord}, ITestDataExportService.FileSelector, ITestDataExportService.DirectorySelector)"/>
        public override async Task<FileSystemInfo?> ExportTestDataAsync(IEnumerable<MasterTestRecord> records, ITestDataExportService.FileSelector? fileSelector, ITestDataExportService.DirectorySelector? directorySelector)
        {
            if (directorySelector == null) return null;
            var dir = await directorySelector.Invoke();
            // A null directory is the cancel path: the method returns null before any file is
            // created, so callers can tell a cancelled export from a finished one.
            if (dir == null) return null;

            Trace.WriteLine($"Exporting Selected Tests to directory:  {dir}");
            StreamWriter writer;

            // The time is taken once, in UTC, so every file from this run carries the same suffix.
            // Its time part uses hyphens instead of colons so it is valid in a file name. It has
            // one-second resolution, so a second export to the same folder within that second
            // reuses the names, and StreamWriter overwrites the existing files.
            var timestamp = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH-mm-ss");

            // Each block disposes its writer before the next flag is tested, so at most one file
            // is open at a time. If an exporter throws, the files already written stay in the
            // folder and the later ones are not created.
            if (ExportCustomerLoadTests)
            {
                using (writer = new StreamWriter(Path.Combine(dir.FullName, "CustomerLoad." + timestamp + ".csv")))
                    await CustomerLoadExporter.WriteDataAsync(writer, records.Collapse(x => x.CustomerLoadTests));
            }
            if (ExportCustomerDemandTests)
            {
                // Demand tests are nested twice. Each record's intervals are flattened first, then
                // each interval's Tests, so the file holds every test across all intervals and
                // records.
                using (writer = new StreamWriter(Path.Combine(dir.FullName, "CustomerDemand." + timestamp + ".csv")))
                    await CustomerDemandExporter.WriteDataAsync(writer, records.Collapse(x => x.CustomerDemandIntervalTests.Collapse(c => c.Tests)));
            }
            if (ExportOverallTests)
            {
                using (writer = new StreamWriter(Path.Combine(dir.FullName, "Overall." + timestamp + ".csv")))
                    await OverallExporter.WriteDataAsync(writer, records.Collapse(x => x.OverallTests));
            }
            if (ExportPhantomLoadTests)
            {
                // Phantom-load tests sit one level deeper, in the same way as demand tests, under
                // each record's PhantomLoadTests entries.
                using (writer = new StreamWriter(Path.Combine(dir.FullName, "PhantomLoad." + timestamp + ".csv")))
                    await PhantomLoadExporter.WriteDataAsync(writer, records.Collapse(x => x.PhantomLoadTests.Collapse(c => c.Tests)));
            }
            if (ExportCtRatioTests)
            {
                using (writer = new StreamWriter(Path.Combine(dir.FullName, "CtRatio." + timestamp + ".csv")))
                    await CtRatioExporter.WriteDataAsync(writer, records.Collapse(x => x.CtRatioTests));
            }
            if (ExportPtRatioTests)
            {
                using (writer = new StreamWriter(Path.Combine(dir.FullName, "PtRatio." + timestamp + ".csv")))
                    await PtRatioExporter.WriteDataAsync(writer, records.Collapse(x => x.PtRatioTests));
            }
            if (ExportCtBurdenTests)
            {
                using (writer = new StreamWriter(Path.Combine(dir.FullName, "CtBurden." + timestamp + ".csv")))
                    await CtBurdenExporter.WriteDataAsync(writer, records.Collapse(x => x.CtBurdenMeasures));
            }
            if (ExportPtBurdenTests)
            {
                using (writer = new StreamWriter(Path.Combine(dir.FullName, "PtBurden." + timestamp + ".csv")))
                    await PtBurdenExporter.WriteDataAsync(writer, records.Collapse(x => x.PtBurdenMeasures));
            }

            // The folder is returned even when no flag was set and no file was created.
            return dir;
        }
    }
}
