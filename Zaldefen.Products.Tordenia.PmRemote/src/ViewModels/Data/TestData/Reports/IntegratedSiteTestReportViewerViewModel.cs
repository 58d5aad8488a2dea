/*
 * Shows a FastReport preview for one site test record and saves it as a PDF through a command that
 * asks the user for a file path.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.Entities.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.FastReport;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports
{
    public class IntegratedSiteTestReportViewerViewModel : SequenceableViewModel
    {
        public ICommand SaveAsPDFCommand { get; }

        public OpenMasterTestRecord MasterTestRecord { get; set; }
        private FastReportViewModel _content;
        public FastReportViewModel Content { get => _content;set => SetProperty(ref _content, value); }

        public IntegratedSiteTestReportViewerViewModel()
        {
            // The command runs DoSave asynchronously when executed.
            SaveAsPDFCommand = new AsyncRelayCommand(DoSave);
        }

        public void SetMasterTestRecord(OpenMasterTestRecord mtr)
        {
            // The preview is built from the record before the record is stored for saving.
            Content = new FastReportViewModel(mtr);
            MasterTestRecord = mtr;
        }

        public async Task DoSave()
        {
            // Waits for the chosen path, then exports the record last set by SetMasterTestRecord.
            FastReportService.ExportPDF(await FileSelectionService.GetFilePath("pdf"), MasterTestRecord);
        }
    }
}
