/*
 * Offers an Excel export target for component test records: it asks the supplied file selector for
 * an .xlsx destination and returns the chosen file, or null when no file comes back, without
 * writing the records.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zaldefen.Common.Services;
using System.IO;
using System.Threading.Tasks;
using ObveDex.Data.Entities.Componants;
using System.Collections.Generic;
using System;
using System.ComponentModel.DataAnnotations;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export.Xlsx
{

    [Display(Name = "Excel Test Base .XLSX")]
    [ZaldefenPlugin("0C52C8CB-E479-4DBD-80D1-8A2FEBB46E19")]
    public class ExcelTestExporterService : ObservableObject, IComponantTestDataExportService
    {
        #region Events

        public event EventHandler<IComponantTestDataExportService.IConfigurable>? ShowConfigurable;

        #endregion

        #region Constructor
        #endregion

        #region Methods

        public async Task<FileSystemInfo?> ExportTestDataAsync(IEnumerable<PrmComponentMasterTestRecord> records, IComponantTestDataExportService.FileSelector? fileSelector, IComponantTestDataExportService.DirectorySelector? directorySelector)
        {
            // The pattern match treats any result that is not a FileInfo, such as null or a
            // DirectoryInfo, as no selection and returns null.
            if (fileSelector is null || await fileSelector.Invoke(Tuple.Create(Properties.Strings.FileType_Csv, "xlsx")) is not FileInfo file)
                return null;
            return file;           
        }

        #endregion
       
    }
}
