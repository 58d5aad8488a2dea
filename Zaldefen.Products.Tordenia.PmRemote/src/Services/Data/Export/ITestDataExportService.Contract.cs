/*
 * Defines the contract an export plugin implements to write test results to a file or folder. The
 * host passes FileSelector and DirectorySelector callbacks, so the plugin asks the host for the
 * target rather than choosing one itself. A plugin raises ShowConfigurable to have the host show a
 * settings object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using ObveDex.Data.Entities.Componants;
using ObveDex.Data.Entities.Tests;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export;
public interface ITestDataExportService
{
    // could be kept as a singular value inside each Plugin's dll, but to do so you would have to load the dll before you can detect if it is compatible.
    public const int ApiVersion = 1;

    Task<FileSystemInfo> ExportTestDataAsync(IEnumerable<MasterTestRecord> records, FileSelector fileSelector, DirectorySelector directorySelector);

    /// <summary>
    /// The default body returns a null task rather than a completed one, so awaiting it throws
    /// unless the plugin overrides it.
    /// </summary>
    public Task<FileSystemInfo> ExportCompTestDataAsync(IEnumerable<PrmComponentMasterTestRecord> records, FileSelector fileSelector, DirectorySelector directorySelector) => null;

    event EventHandler<IConfigurable> ShowConfigurable;

    public delegate Task<DirectoryInfo> DirectorySelector();
    public delegate Task<FileInfo> FileSelector(Tuple<string, string> defaultType, params Tuple<string, string>[] fileTypes);

    public interface IConfigurable : INotifyPropertyChanged
    {
        event EventHandler ReleaseFocusRequested;
    }
}
