/*
 * Turns the data-management section's buttons into commands that each forward to a MainViewModel
 * navigation or dialog method. MainVM is read only when a command runs, so it can be assigned
 * after construction. Every method except ShowAnalyzerTransferManagement uses a null-conditional
 * call, so it does nothing while MainVM is unset.
 */
using CommunityToolkit.Mvvm.Input;
using System.Threading.Tasks;
using System.Windows.Input;

using Zaldefen.Mvvm.ViewModel;
using Zaldefen.Products.Tordenia.PmRemote.Services;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management;

public class DataManagementSectionViewModel : NavigableViewModel
{
    public ResourceLocator resourceLocator;

    public MainViewModel MainVM { get; set; }

    public ICommand ShowManageCommand { get; }
    public ICommand ShowSyncSqlDbCommand { get; }
    public ICommand ShowExportCommand { get; }
    public ICommand ShowImportCSVCommand { get; }
    public ICommand ShowImportMSMCommand { get; }
    public ICommand DatabaseConnectionCommand { get; }
    public ICommand ShowAnalyzerManagement { get; }

    public DataManagementSectionViewModel()
    {
        ShowManageCommand = new RelayCommand(ShowManage);
        ShowSyncSqlDbCommand = new RelayCommand(ShowSyncSqlDb);
        ShowExportCommand = new RelayCommand(ShowExport);
        ShowImportCSVCommand = new RelayCommand(ShowImportCSV);
        // This is the only asynchronous command, and its execution is the awaited legacy import.
        ShowImportMSMCommand = new AsyncRelayCommand(ShowImportMSM);
        DatabaseConnectionCommand = new RelayCommand(DatabaseConnection);
        ShowAnalyzerManagement = new RelayCommand(ShowAnalyzerTransferManagement);
    }

    /// <summary>
    /// MainVM is dereferenced without a null check, so it must be set before this command runs.
    /// </summary>
    public void ShowAnalyzerTransferManagement() => MainVM.ShowAnalyzerTransfer();
    public void ShowManage() => MainVM?.GotoDataEditor();
    public void ShowSyncSqlDb() => MainVM?.GotoViewTestDataScreenAsync();
    public void ShowExport() => MainVM?.ShowDataExport();
    public void ShowImportCSV() => MainVM?.ShowDbImportFromFile();
    public async Task ShowImportMSM() { var vm = MainVM; if (vm != null) await vm.ShowLegacyDbImport(); }
    public void DatabaseConnection() => MainVM?.ShowDbOptions();
}
