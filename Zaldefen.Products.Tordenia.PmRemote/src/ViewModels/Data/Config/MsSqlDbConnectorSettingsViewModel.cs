/*
 * Edits SQL Server connection settings for a dialog. DoReset copies the saved values into bindable
 * properties, GetConnectionTester turns the current, still unsaved values into a provider factory
 * so a connection can be tried, and DoConfirm writes the values back. The properties are the only
 * state these three steps share, so a test always uses what is on screen, not what was last saved.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ObveDex.Data.Services;

using ConfigSettings = Zaldefen.Products.Tordenia.PmRemote.Properties.DbSettings;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Config
{
    [Display(Name = "Microsoft SQL Server")]
    public class MsSqlDbConnectorSettingsViewModel : DbConnectorSettingsViewModel
    {
        private string serverAddress;
        private bool useDefaultPort;
        private ushort port;
        private string database;
        private bool useWindowsAuth;
        private string username;
        private string password;

        #region Properties
        public string ServerAddress
        {
            get => serverAddress;
            set => SetProperty(ref serverAddress, value);
        }

        public bool UseDefaultPort
        {
            get => useDefaultPort;
            set => SetProperty(ref useDefaultPort, value);
        }

        public ushort Port
        {
            get => port;
            set => SetProperty(ref port, value);
        }

        public string Database
        {
            get => database;
            set => SetProperty(ref database, value);
        }

        public bool UseWindowsAuth
        {
            get => useWindowsAuth;
            set => SetProperty(ref useWindowsAuth, value);
        }

        public string Username
        {
            get => username;
            set => SetProperty(ref username, value);
        }

        public string Password
        {
            get => password;
            set => SetProperty(ref password, value);
        }



        /// <summary>
        /// Reports the same factory type that GetConnectionTester instantiates, so the two have to
        /// be changed together.
        /// </summary>
        public override Type FactoryType => typeof(Services.Data.Sources.PreConfiguredMsSqlDbProviderFactory);
        #endregion


        public MsSqlDbConnectorSettingsViewModel()
        {
        }



        protected override void DoReset()
        {
            base.DoReset();
            ServerAddress = ConfigSettings.Default.MsSqlServerAddress;
            UseDefaultPort = ConfigSettings.Default.MsSqlServerPortUseDefault;
            // When the default port is selected, Port shows the default port setting rather than
            // the stored custom port. DoConfirm only writes Port into MsSqlServerPort when the
            // default is not ticked, so an earlier custom port is kept.
            Port = UseDefaultPort ? ConfigSettings.Default.MsSqlServerPortDefault : ConfigSettings.Default.MsSqlServerPort;
            Database = ConfigSettings.Default.MsSqlDatabase;
            UseWindowsAuth = ConfigSettings.Default.MsSqlUseWindowsAuth;
            Username = ConfigSettings.Default.MsSqlUsername;
            Password = ConfigSettings.Default.MsSqlPassword;
        }

        /// <summary>
        /// Builds a fresh factory from the values currently in the form, before DoConfirm has
        /// stored anything, so the connection can be tried without changing the settings.
        /// </summary>
        protected override IDbProivderFactory GetConnectionTester()
        {
            return new Services.Data.Sources.PreConfiguredMsSqlDbProviderFactory()
            {
                ServerAddress = ServerAddress,
                UseDefaultPort = UseDefaultPort,
                Port = Port,
                Database = Database,
                UseWindowsAuth = UseWindowsAuth,
                Username = Username,
                Password = Password
            };
        }



        /// <summary>
        /// Assigns each property to the same settings entry that DoReset reads it from (Port only
        /// when the default port is not selected), and returns EventArgs.Empty as the confirmation result.
        /// </summary>
        protected override EventArgs DoConfirm()
        {
            // Save settings
            ConfigSettings.Default.MsSqlServerAddress = ServerAddress;
            ConfigSettings.Default.MsSqlServerPortUseDefault = UseDefaultPort;
            if (!UseDefaultPort) ConfigSettings.Default.MsSqlServerPort = Port;
            ConfigSettings.Default.MsSqlDatabase = Database;
            ConfigSettings.Default.MsSqlUseWindowsAuth = UseWindowsAuth;
            ConfigSettings.Default.MsSqlUsername = Username;
            ConfigSettings.Default.MsSqlPassword = Password;

            return EventArgs.Empty;
        }
    }
}
