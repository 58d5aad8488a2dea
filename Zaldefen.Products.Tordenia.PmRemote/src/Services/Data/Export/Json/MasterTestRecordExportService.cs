/*
 * Writes the chosen master test records to one XML file: the caller's file selector is asked for
 * an XML path, and MasterTestRecordIOService does the writing.
 */
using System.ComponentModel.DataAnnotations;
using Zaldefen.Common.Services;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.MsSql.Management;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export.Json;

[ZaldefenPlugin("59DC78D5-DB54-4B65-8D3D-502F8E740B9F")]
[Display(Name = "Master Test Record Import File .XML")]
public class MasterTestRecordExportService : ITestDataExportService
{
    public event EventHandler<ITestDataExportService.IConfigurable>? ShowConfigurable;

    public async Task<FileSystemInfo?> ExportTestDataAsync(IEnumerable<MasterTestRecord> records,
        ITestDataExportService.FileSelector fileSelector,ITestDataExportService.DirectorySelector
        directorySelector)
    {
        var file = await fileSelector(Tuple.Create("XML", "xml"));
        // A null from the selector ends the export with null before any service is created.
        // Otherwise the FileSystemInfo that ExportTestRecordsAsync returns is passed back.
        if (file == null)
            return null;

        var service = new MasterTestRecordIOService();
        file = await service.ExportTestRecordsAsync(records, file.FullName);
        return file;
    }
}
