/*
 * The contract of exporters of component (lab meter / CT) master test records: the same shape as
 * ITestDataExportService, over PrmComponentMasterTestRecord. The host passes FileSelector and
 * DirectorySelector callbacks; an exporter raises ShowConfigurable to have the host show a settings
 * object, which hands focus back through ReleaseFocusRequested.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using ObveDex.Data.Entities.Componants;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export;
public interface IComponantTestDataExportService
{
    Task<FileSystemInfo> ExportTestDataAsync(IEnumerable<PrmComponentMasterTestRecord> records, FileSelector fileSelector, DirectorySelector directorySelector);

    event EventHandler<IConfigurable> ShowConfigurable;

    public delegate Task<DirectoryInfo> DirectorySelector();
    public delegate Task<FileInfo> FileSelector(Tuple<string, string> defaultType, params Tuple<string, string>[] fileTypes);

    public interface IConfigurable : INotifyPropertyChanged
    {
        event EventHandler ReleaseFocusRequested;
    }
}
