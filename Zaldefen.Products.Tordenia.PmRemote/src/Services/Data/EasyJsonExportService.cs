/*
 * Writes one object as indented JSON to a file the user picks, and tells the user where it went
 * (or why it failed) through the dialog service. A cancelled file choice writes nothing.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Zaldefen.Mvvm.Services.Dialog;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data
{
    public class EasyJsonExportService
    {
        private readonly IDialogService dialogService;

        public EasyJsonExportService(IDialogService dialogService)
        {
            this.dialogService = dialogService;
        }

        public async Task ExportDataAsync(object data)
        {
            var path = await FileSelectionService.GetFilePath("json");
            if (string.IsNullOrWhiteSpace(path))
                return;
            try
            {
                await File.WriteAllTextAsync(path, JsonConvert.SerializeObject(data, Formatting.Indented));
                await dialogService.ShowMessage("Exported to " + path, "Export Result");
            }
            catch (Exception e)
            {
                await dialogService.ShowMessage("ERROR: " + e.Message, "Export Result");
            }
        }
    }
}
