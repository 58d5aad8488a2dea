/*
 * The default connector option edits a server name and database name. It starts from
 * DbConnStringService's current values and tests them through an MsSqlDbProviderFactory built from
 * the form. It also keeps previously confirmed database names, saved by a JSON save system to a
 * file in the user's application data PRM folder. When Confirmed fires, ConfirmData writes both
 * names to DbConnStringService, then adds the database name to the history if it is missing and
 * saves. Because the base class clears ConnectionStatus on every property change, picking a
 * history entry that changes DatabaseName requires a new test.
 */
using CommunityToolkit.Mvvm.Input;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Zaldefen.Avalonia.Util;
using Zaldefen.Common.IO;
using ObveDex.Data.MsSql.History;
using ObveDex.Data.MsSql.Services;
using ObveDex.Data.Services;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data.Sources;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Config
{

    [Display(Name = nameof(Strings.Str_Default), ResourceType = typeof(Strings))]
    public class DefaultDbConnectorSettingsViewModel : DbConnectorSettingsViewModel
    {
        private DatabaseHistory selection;
        private string databaseName = "Jalviria";
        public ICommand ItemSelectedCommand { get; }
        public ICommand RemoveDatabaseCommand { get; }
        public string DatabaseName { get => databaseName; set => SetProperty(ref databaseName, value); }
        private string HistoryFileDirectory { get; set; }

        private string serverName;
        public string ServerName { get => serverName; set => SetProperty(ref serverName, value); }

        public DatabaseHistory SelectedItem { get => selection; set => SetProperty(ref selection, value); }
        private ISaveSystem<DatabaseHistory> SaveSystem { get; set; }
        public string AppDataDirectory { get; set; }

        private ObservableCollection<DatabaseHistory> items = new ObservableCollection<DatabaseHistory>();

        public ObservableCollection<DatabaseHistory> Items { get => items; set { SetProperty(ref items, value); } }

        public DefaultDbConnectorSettingsViewModel() : base()
        {
            var fileName = DbSettings.Default.DatabaseHistoryFileName;

            AppDataDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PRM");

            HistoryFileDirectory = Path.Combine(AppDataDirectory, fileName);


            SaveSystem = new JsonSaveSystem<DatabaseHistory>();
            // History loads before the names are seeded. Those assignments raise PropertyChanged,
            // which leaves ConnectionStatus null.
            LoadHistory();
            ItemSelectedCommand = new RelayCommand(SelectedItemChanged);
            RemoveDatabaseCommand = new RelayCommand(RemoveSelectedDatabase);

            // grab default db name and srv name
            DatabaseName = DbConnStringService.DatabaseName;
            ServerName = DbConnStringService.DataSource;

            Confirmed += ConfirmData;
        }

        public void RemoveSelectedDatabase()
        {
            // A null SelectedItem removes nothing. The list is still saved and reloaded from the
            // file.
            Items.Remove(SelectedItem);

            SaveHistory();
            LoadHistory();
        }

        public void ConfirmData(object sender, EventArgs args)
        {
            DbConnStringService.SetDatabase(DatabaseName);
            DbConnStringService.SetServer(ServerName);

            ThreadingUtils.SafeInvoke(() =>
            {
                // Names are compared with ordinal, case-sensitive equality, so "Db" and "db" are
                // kept as separate entries.
                if (!Items.Any(c => c.Name == DatabaseName))
                {
                    Items.Add(new DatabaseHistory()
                    {
                        Name = DatabaseName
                    });
                }

                SaveHistory();
            });
        }

        /// <summary>
        /// gets the connection tester for this data connection, built from the values in the form
        /// so that testing stores nothing until ConfirmData runs
        /// </summary>
        /// <returns></returns>
        protected override IDbProivderFactory GetConnectionTester()
        {
            return new MsSqlDbProviderFactory() { ServerAddress = ServerName, Database = DatabaseName };
        }
        /// <summary>
        /// The selector stores this type's FullName on confirm and matches against it at startup.
        /// </summary>
        public override Type FactoryType => typeof(MultiLocalDbProviderFactory);


        public void LoadHistory()
        {
            // Clearing first keeps a reload from duplicating entries. If Load fails, Items stays
            // empty.
            Items.Clear();
            if (SaveSystem.Load(out IEnumerable<DatabaseHistory> histories, HistoryFileDirectory))
            {
                foreach (var history in histories)
                {
                    Items.Add(history);
                }
            }

            OnPropertyChanged("Items");
        }
        public void SaveHistory()
        {
            IEnumerable<DatabaseHistory> data = Items;
            SaveSystem.Save(data, HistoryFileDirectory);
        }

        public void SelectedItemChanged()
        {
            // Selection can be null, for example after RemoveSelectedDatabase. Changing
            // DatabaseName here clears the connection status through the base class.
            if (SelectedItem == null)
            {
                return;
            }
            DatabaseName = SelectedItem.Name;
        }
    }
}
