/*
 * Collects the details of a new SQL Server merge source in a dialog: name, address, authentication
 * choice, credentials and database name. Windows authentication is on and a database name is
 * preset by default. Save and Cancel record the outcome in Selection and pass the same flag to
 * MakeSelection from the dialog base class.
 */
using System.ComponentModel.DataAnnotations;
using System.Data.Common;
using System.Windows.Input;

using CommunityToolkit.Mvvm.Input;

using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Config.Componants
{
    public class MergeHistoryEditorViewModel : DefaultDialogViewModel
    {
        public ICommand SaveCommand { get; }
        public ICommand CancelCommand { get; }

        private string connectionName = string.Empty;
        private string connectionAddress = string.Empty;
        /// <summary>
        /// Starts with Windows authentication chosen and with empty credentials.
        /// </summary>
        private bool windowsAuth = true;
        private string connectionUsername = string.Empty;
        private string connectionPassword = string.Empty;
        private string databaseName = "Jalviria";


        public MergeHistoryEditorViewModel()
            : base(Strings.Btn_OK, Strings.Btn_Cancel)
        {
            SaveCommand = new RelayCommand(Save);
            CancelCommand = new RelayCommand(Cancel);
        }

        #region Properties
        public string ConnectionName
        {
            get => connectionName;
            set => SetProperty(ref connectionName, value);
        }

        public string ConnectionAddress
        {
            get => connectionAddress;
            set => SetProperty(ref connectionAddress, value);
        }

        /// <summary>
        /// Exposed as WindowAuth although its field is windowsAuth, so views must bind to the
        /// property name.
        /// </summary>
        public bool WindowAuth
        {
            get => windowsAuth;
            set => SetProperty(ref windowsAuth, value);
        }

        public string ConnectionUsername
        {
            get => connectionUsername;
            set => SetProperty(ref connectionUsername, value);
        }

        public string ConnectionPassword
        {
            get => connectionPassword;
            set => SetProperty(ref connectionPassword, value);
        }

        public string DatabaseName
        {
            get => databaseName;
            set => SetProperty(ref databaseName, value);
        }

        #endregion

        public void Save()
        {
            // Selection is set before MakeSelection is called, so it already holds the outcome
            // during that call.
            Selection = true;
            MakeSelection(true);
            return;  
        }

        public void Cancel()
        {
            Selection = false;
            MakeSelection(false);
            return;
        }
    }
}
