/*
 * Keeps saved remote SQL Server connections and syncs the local present database with one of them.
 * Connections are held twice: History is the persisted list in History.json under the user's
 * application data PRM folder, and Items is the bound collection the view shows. LoadHistory and
 * AddHistoryRecord put the same instances into both lists, so edits to a selected item reach the
 * file on the next write. ItemSelected copies a saved connection into the form fields.
 * BulkMergeAsync builds a destination connection string from those fields, confirms with the user,
 * runs IDatabaseMerger.Sync behind a progress dialog, reports the result and rewrites the history
 * file.
 */
using CommunityToolkit.Mvvm.Input;
using System.Collections.ObjectModel;
using System.Text.Json;
using System.Data.SqlClient;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.EfCore.Merge;
using ObveDex.Data.MsSql.Properties;
using Zaldefen.Avalonia.Services;
using Zaldefen.Avalonia.Util;
using Zaldefen.Common.Util;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Config.Componants;
using System.Threading.Tasks;
using System.Windows.Input;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Config
{
    public class DbMergeViewModel : SelectionViewModel
    {
        public ICommand MergeDatabaseCommand { get; }
        public ICommand RemoveHistoryCommand { get; }
        public ICommand ItemSelectedCommand { get; }
        public ICommand AddConnectionCommand { get; }
        public string DatabaseConnectionString { get => databaseConnectionString; set => SetProperty(ref databaseConnectionString, value); }

        private MergeHistoryData selectedItem;
        /// <summary>
        /// Null is ignored, so the last chosen item stays in place when the view clears its
        /// selection. ItemSelected and BulkMergeAsync read this field.
        /// </summary>
        public MergeHistoryData SelectedItem { get => selectedItem; set { if(value != null) { SetProperty(ref selectedItem, value); } } }

        public ObservableCollection<MergeHistoryData> Items {
            get => items;
            set => SetProperty(ref items, value);
        }


        public bool WindowsAuthentication { get => windowsAuth; set => SetProperty(ref windowsAuth, value); }

        public string ServerUsername { get => username; set => SetProperty(ref username, value); }
        public string SourceDatabaseName { get => sourceDatabaseName; set => SetProperty(ref sourceDatabaseName, value); }
        public string ServerPassword { get => password; set => SetProperty(ref password, value); }
        public string Port { get => port; set => SetProperty(ref port, value); }

        /// <summary>
        /// BulkMergeAsync replaces any address whose host part is localhost with the local
        /// SQLEXPRESS instance.
        /// </summary>
        private string databaseConnectionString = "localhost\\SQLEXPRESS";
        private ObservableCollection<MergeHistoryData> items = new ObservableCollection<MergeHistoryData>();
        /// <summary>
        /// This is the list WriteHistory persists. Changes to it do not notify the view; Items
        /// does.
        /// </summary>
        public List<MergeHistoryData> History { get; set; } = new List<MergeHistoryData>();

        private string HistoryFileDirectory { get; set; }
        private string AppDataDirectory { get; set; }

        private bool windowsAuth = true;
        private string username = "Username";
        private string password = "Password";
        private string port = "1433";
        private string sourceDatabaseName = "Jalviria";

        public DbMergeViewModel()
        {
            MergeDatabaseCommand = new AsyncRelayCommand(BulkMergeAsync);
            RemoveHistoryCommand = new RelayCommand(RemoveSelectedHistory);
            ItemSelectedCommand = new RelayCommand(ItemSelected);
            AddConnectionCommand = new RelayCommand(AddConnection);

            // Get or create history items
            string fileName = "History.json";
            // This is the same PRM folder that DefaultDbConnectorSettingsViewModel uses for its
            // database history.
            AppDataDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PRM");

            HistoryFileDirectory = Path.Combine(AppDataDirectory, fileName);

            LoadHistory();

        }

        public void LoadHistory()
        {

            // A missing file is created empty and History keeps its empty initial list. On a later
            // load the empty text fails to parse or decrypt, the failure is caught, and the list
            // stays empty.
            if (!File.Exists(HistoryFileDirectory))
            {
                Directory.CreateDirectory(AppDataDirectory);
                File.WriteAllText(HistoryFileDirectory, "");
                return;
            }

            var readText = File.ReadAllText(HistoryFileDirectory);
            try
            {
                // Text that starts with '[' is the plain JSON array written on other platforms. On
                // Windows anything else is treated as data protected for the current user, so the
                // file is read again as raw bytes and decrypted.
                if (OperatingSystem.IsWindows() && !readText.StartsWith('['))
                    readText = Encoding.UTF8.GetString(ProtectedData.Unprotect(File.ReadAllBytes(HistoryFileDirectory), null, DataProtectionScope.CurrentUser));
                History = JsonSerializer.Deserialize<List<MergeHistoryData>>(readText);
            }
            catch (Exception)
            {
                // Any read, decrypt or parse failure leaves History and Items as they were, so no
                // tabs are added.
                return;
            }

            foreach (var history in History)
            {
                AddHistoryTab(history); // Also loads what is visible in tabscontrol
            }
        }

        public void WriteHistory(List<MergeHistoryData> data)
        {
            var jsonString = JsonSerializer.Serialize(data);
            // The history keeps SQL passwords: Windows encrypts it to the user, elsewhere only the user may read it.
            if (OperatingSystem.IsWindows())
            {
                // The protected bytes replace the whole file. LoadHistory tells them apart from
                // plain JSON because they lack a leading '['.
                File.WriteAllBytes(HistoryFileDirectory, ProtectedData.Protect(Encoding.UTF8.GetBytes(jsonString), null, DataProtectionScope.CurrentUser));
                return;
            }
            File.WriteAllText(HistoryFileDirectory, jsonString);
            // Only the owner may read or write the file. File.SetUnixFileMode is not supported on
            // Windows, so it sits after the Windows branch's return.
            File.SetUnixFileMode(HistoryFileDirectory, UnixFileMode.UserRead | UnixFileMode.UserWrite);
        }

        public async Task BulkMergeAsync()
        {
            var err = "";

            // Get the input from the DbMerge Tab
            var destConString = "";

            // Build new ConnectionString
            SqlConnectionStringBuilder destCb = new SqlConnectionStringBuilder();
            // Example: "db01:1500" sets Port to "1500" and gives the data source "db01,1500".
            // "db01" alone takes the default port from MsSqlConnectionSettings. This also
            // overwrites the Port property the view shows.
            var splitAddress = DatabaseConnectionString.Split(":");

            if (splitAddress.Length > 1)
            {
                Port = splitAddress[1];
            }
            else
            {
                Port = MsSqlConnectionSettings.Default.DefaultPort;
            }
            var connectionString = splitAddress[0] + "," + Port;

            // The comparison ignores case, and the port is dropped, so "LocalHost:1500" becomes
            // localhost\SQLEXPRESS.
            if (splitAddress[0].ToUpper() == "LOCALHOST")
            {
                connectionString = "localhost\\SQLEXPRESS";
            }
            destCb.DataSource = connectionString;
            destCb.ConnectTimeout = 5;
            destCb.InitialCatalog = SourceDatabaseName;
            // With integrated security on, no user ID or password goes into the string.
            destCb.IntegratedSecurity = WindowsAuthentication;

            if (!WindowsAuthentication)
            {
                destCb.UserID = ServerUsername;
                destCb.Password = ServerPassword;
            }
            destConString = destCb.ConnectionString;


            // Get the local DB to sync destination with
            string sourceConString = "Data Source=localhost\\SQLEXPRESS;Database=" + MsSqlConnectionSettings.Default.PresentDatabaseName + ";Trusted_Connection=True";


            var result = await Singleton<PopupWindowDialogService>.Instance.ShowMessage($"Do you want to sync {DatabaseConnectionString} with localhost?", "Warning", "Confirm", "Cancel");
            // If the user cancels, nothing is synced and the history file is not rewritten.
            if(!result)
            {
                return;
            }

            using (var dlg = Singleton<PopupWindowDialogService>.Instance.ShowIndeterminateProgress("Syncing..."))
            {
                // Sync runs on a worker thread while the progress dialog is held. Its exception
                // message goes into err and becomes false, so no exception leaves the task.
                result = await Task.Run(() =>
                {
                    try
                    {
                        ResourceLocator.StaticResolve<IDatabaseMerger>().Sync(destConString, sourceConString);
                        return true;
                    }
                    catch (Exception e)
                    {
                        err = e.Message;
                        return false;
                    }
                });
            };

            // Show the messages for status of sync
            if (result)
            {
                await Singleton<PopupWindowDialogService>.Instance.ShowMessage(Strings.Db_Sync_Success, Strings.DlgTitle_Success);
            }
            else
            {
                await Singleton<PopupWindowDialogService>.Instance.ShowMessage(Strings.Db_Sync_Failed + " " + err, Strings.DlgTitle_Error);
            }

            // Save and update last merge time
            if (result && selectedItem != null)
            {
                // LastMerge changes only after a successful sync with a chosen item. Items and
                // History share that instance, so WriteHistory saves the new time; the file is
                // rewritten even when the sync failed.
                selectedItem.LastMerge = DateTime.Now;
            }
            WriteHistory(History);
            OnPropertyChanged("Items");

            return;
        }

        public void AddHistoryTab(MergeHistoryData data)
        {
            Items.Add(data);
            OnPropertyChanged("Items");
        }

        public void AddHistoryRecord(MergeHistoryData data)
        {
            // Get existing servername, NOTE there will be no dupes
            if (!History.Exists(c => c.ServerName == data.ServerName))
            {
                History.Add(data);
                AddHistoryTab(data);
                WriteHistory(History);
            }
        }

        public void RemoveHistory(string toRemove)
        {
            // Only the first match by ServerName is removed from each list. The file is rewritten
            // only when History held a match.
            var res = Items.FirstOrDefault(c => c.ServerName == toRemove);
            if (res != null)
            {
                Items.Remove(res);
                OnPropertyChanged("Items");
            }

            var res1 = History.FirstOrDefault(c => c.ServerName == toRemove);
            if(res1 != null)
            {
                History.Remove(res1);
                WriteHistory(History);
            }
        }
        public void RemoveSelectedHistory()
        {
            if (SelectedItem != null)
            {
                RemoveHistory(SelectedItem.ServerName);
            }
        }

        public async void AddConnection()
        {

            
            // The using declaration disposes the editor when AddConnection returns.
            using var dlg = new MergeHistoryEditorViewModel();
            await ResourceLocator.StaticResolve<IDialogService>().ShowDialog(dlg);
            // Create item in items list and history list
            if(dlg.Selection)
            {
                var data = new MergeHistoryData()
                {
                    ServerAddress= dlg.ConnectionAddress,
                    ServerName = dlg.ConnectionName,
                    ServerPassword = dlg.ConnectionPassword,
                    ServerUsername = dlg.ConnectionUsername,
                    WindowsAuth = dlg.WindowAuth,
                    DatabaseName = dlg.DatabaseName,
                    LastMerge = DateTime.Now
                };


                AddHistoryRecord(data);
            }
        }

        public void ItemSelected()
        {
            //get the data from the saved tabs
            DatabaseConnectionString = selectedItem.ServerAddress;
            // This expects selectedItem to be set. Port is not copied, because BulkMergeAsync
            // derives it from the address.
            ServerUsername = selectedItem.ServerUsername;
            ServerPassword = selectedItem.ServerPassword;
            WindowsAuthentication = selectedItem.WindowsAuth;
            SourceDatabaseName = selectedItem.DatabaseName;
        }

        public override void Cleanup()
        {
            // Both lists are emptied in memory only; the history file keeps its contents.
            Items.Clear();
            History.Clear();
            base.Cleanup();
        }

        ~DbMergeViewModel()        
        {
            Items.Clear();
        }
    }
}
