/*
 * Writes one flat SiteVisitRecord row per selected master test record (site visit) into a CSV file
 * the user picks, through SiteVisitRecordExportViewModel, whose column choice and order the
 * options command shows. Records without any exported test give no row. Cancelling the file
 * selector ends the export with nothing written.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using ObveDex.Data.Entities.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Export.Csv;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export.Csv;

[Display(Name = "Site Visit .csv File")]
internal class SiteVisitTestDataExportService : ExportServiceBase
{
    public SiteVisitRecordExportViewModel SiteVisitExporter { get; } = new SiteVisitRecordExportViewModel();

    public ICommand EditSiteVisitExportOptionsCommand { get; }

    public SiteVisitTestDataExportService()
    {
        EditSiteVisitExportOptionsCommand = new RelayCommand(() => RaiseShowConfigurable(SiteVisitExporter));
    }

    public override async Task<FileSystemInfo?> ExportTestDataAsync(IEnumerable<MasterTestRecord> records,
        ITestDataExportService.FileSelector fileSelector,
        ITestDataExportService.DirectorySelector directorySelector)
    {
        var file = await fileSelector(Tuple.Create(Strings.FileType_Csv, "csv"));
        if (file == null) return null;
        Trace.WriteLine($"Exporting Selected Site Visits to file:  {file}");

        await using var writer = new StreamWriter(file.FullName, false);
        await SiteVisitExporter.WriteDataAsync(writer, records);
        return file;
    }
}
