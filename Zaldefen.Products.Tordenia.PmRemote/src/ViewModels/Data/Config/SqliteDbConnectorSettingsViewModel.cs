/*
 * Edits the location of a local SQLite database file. The path is loaded from saved settings, can
 * be picked through the file selection service, and is passed to a provider factory for a
 * connection test. It is stored back only when Confirm runs.
 */
using System;
using System.Threading.Tasks;
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;

using CommunityToolkit.Mvvm.Input;

using Tordenia.Data.Sqlite;

using ObveDex.Data.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services;

using ConfigSettings = Zaldefen.Products.Tordenia.PmRemote.Properties.DbSettings;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Config
{
    [Display(Name = "Sqlite File")]
    public class SqliteDbConnectorSettingsViewModel : DbConnectorSettingsViewModel
    {
        private string _fileLocation = "";


        public ICommand ChooseFileCommand { get; set; }


        public SqliteDbConnectorSettingsViewModel()
        {
            ChooseFileCommand = new AsyncRelayCommand(ChooseFile);
            FileLocation = ConfigSettings.Default.SqliteDataseLocation;
        }


        public override Type FactoryType => typeof(SqliteDbProviderFactory);

        public string FileLocation
        {
            get => _fileLocation;
            set => SetProperty(ref _fileLocation, value);
        }


        /// <summary>
        /// Discards the edited path by reloading the saved one; ChooseFile also uses this to
        /// recover from a failed selection.
        /// </summary>
        protected override void DoReset()
        {
            FileLocation = ConfigSettings.Default.SqliteDataseLocation;
        }

        public async Task ChooseFile()
        {
            // Any exception from the selection service is swallowed, and the field falls back to
            // the saved location.
            try
            {
                var selected = await FileSelectionService.GetFilePath("db", new() { "db" }, "PRM_Database");
                FileLocation = selected;
            }
            catch
            {
                DoReset();
                return;
            }
        }

        protected override IDbProivderFactory GetConnectionTester()
        {
            return new SqliteDbProviderFactory(FileLocation);
        }


        public override void Confirm()
        {
            // The base confirmation runs before the path is written into the settings object.
            base.Confirm();
            ConfigSettings.Default.SqliteDataseLocation = FileLocation;
        }
    }
}
