/*
 * Lets the user pick and test a database connector, then saves the confirmed choice. The
 * constructor fills the options with the default and MsSql connectors, and adds SQLite only when
 * the setting allows it or the user is an admin. It restores the saved provider as the selection
 * and wires each option's status events. Confirm is possible only while the selected option's last
 * connection test succeeded. Confirming applies that option and stores its factory type name in
 * DbSettings.
 */
using System.Data.SqlClient;
using CommunityToolkit.Mvvm.Input;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows.Input;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.EfCore.Merge;
using ObveDex.Data.MsSql;
using ObveDex.Data.MsSql.History;
using ObveDex.Data.MsSql.Services;
using ObveDex.Data.Services;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data.Sources;
using Zaldefen.Products.Tordenia.PmRemote.Services.License;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Config.Componants;


namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Config
{
    public class DbConnectionSelectorViewModel : SelectionViewModel
    {
        public ItemSelectViewModel<DbConnectorSettingsViewModel> Options { get; } = new ItemSelectViewModel<DbConnectorSettingsViewModel>();
        public ICommand TestConnectionCommand { get; }

        private DefaultDbConnectorSettingsViewModel Default { get; } = new DefaultDbConnectorSettingsViewModel();
        private MsSqlDbConnectorSettingsViewModel MsSql { get; } = new MsSqlDbConnectorSettingsViewModel();
        private SqliteDbConnectorSettingsViewModel Sqlite { get; } = new SqliteDbConnectorSettingsViewModel();

        public DbConnectionSelectorViewModel() : base()
        {
            Options.Add(Default);
            Options.Add(MsSql);
            if (DbSettings.Default.UseSQLite || PrmLicenseService.IsAdmin)
            {
                Options.Add(Sqlite);
            }

            if (!string.IsNullOrWhiteSpace(DbSettings.Default.DbProvider))
            {
                // Type.GetType returns null for a name it cannot resolve. The FullName comparison
                // on the next line still matches such a name, and Default is used when nothing
                // matches.
                var providerType = Type.GetType(DbSettings.Default.DbProvider);
                Options.Selection = Options.FirstOrDefault(x => x.FactoryType == providerType || x.FactoryType?.FullName == DbSettings.Default.DbProvider) ?? Default;
            }
            else
            {
                Options.Selection = Default;
            }
            foreach (var option in Options)
            {
                // Every option is subscribed, but Option_ConnectionStatusChanged acts only for the
                // current selection.
                option.ConnectionStatusChanged += Option_ConnectionStatusChanged;
                option.Reset();
            }
            // This is subscribed after the initial Selection is assigned, so that first assignment
            // does not run Options_SelectionChanged.
            Options.SelectionChanged += Options_SelectionChanged;
            TestConnectionCommand = new RelayCommand(TestConnection);
        }

        protected override bool CanConfirm()
        {
            // A null status, meaning untested or cleared, blocks confirming, as does any result
            // other than Success.
            return Options.Selection?.ConnectionStatus == IDbProivderFactory.DbConnectionStatus.Success;
        }

        protected override EventArgs DoConfirm()
        {
            Options.Selection.Confirm();
            // The stored value is FullName, which the constructor's FullName comparison can match
            // even when Type.GetType cannot load it.
            DbSettings.Default.DbProvider = Options.Selection.FactoryType.FullName;
            DbSettings.Default.Save();
            return base.DoConfirm();
        }

        public void TestConnection()
        {
            Options.Selection?.TestConnection();
        }

        private void Option_ConnectionStatusChanged(object sender, IDbProivderFactory.DbConnectionStatus? e)
        {
            // A status change on an option that is not selected leaves the confirm state
            // untouched.
            if (sender != Options.Selection)
            {
                return;
            }
            this.RefreshConfirmCommand();
        }

        private void Options_SelectionChanged(object sender, DbConnectorSettingsViewModel e)
        {
            // Clearing the newly selected option's status stops an earlier Success from enabling
            // confirm before it has been tested again.
            e.ResetConnectionStatus();
            this.RefreshConfirmCommand();
        }
    }
}
