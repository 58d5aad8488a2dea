/*
 * Database connection settings: the provider factory's type name (resolved with Type.GetType from
 * this assembly; the SQLite factory by default, which needs no server), the SQLite file (empty: the
 * context's default file) and the SQL Server address and login. Saved with the user settings.
 */
using System.Configuration;

namespace Zaldefen.Products.Tordenia.PmRemote.Properties
{
    public sealed partial class DbSettings : ApplicationSettingsBase
    {
        public static DbSettings Default { get; } = (DbSettings)Synchronized(new DbSettings());

        [UserScopedSetting, DefaultSettingValue("Tordenia.Data.Sqlite.SqliteDbProviderFactory")]
        public string DbProvider { get => (string)this[nameof(DbProvider)]; set => this[nameof(DbProvider)] = value; }

        [ApplicationScopedSetting, DefaultSettingValue("DatabaseHistory.json")]
        public string DatabaseHistoryFileName => (string)this[nameof(DatabaseHistoryFileName)];

        [UserScopedSetting, DefaultSettingValue("localhost\\SQLEXPRESS")]
        public string MsSqlServerAddress { get => (string)this[nameof(MsSqlServerAddress)]; set => this[nameof(MsSqlServerAddress)] = value; }

        [UserScopedSetting, DefaultSettingValue("1433")]
        public ushort MsSqlServerPort { get => (ushort)this[nameof(MsSqlServerPort)]; set => this[nameof(MsSqlServerPort)] = value; }

        [ApplicationScopedSetting, DefaultSettingValue("1433")]
        public ushort MsSqlServerPortDefault => (ushort)this[nameof(MsSqlServerPortDefault)];

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool MsSqlServerPortUseDefault { get => (bool)this[nameof(MsSqlServerPortUseDefault)]; set => this[nameof(MsSqlServerPortUseDefault)] = value; }

        [UserScopedSetting, DefaultSettingValue("Jalviria")]
        public string MsSqlDatabase { get => (string)this[nameof(MsSqlDatabase)]; set => this[nameof(MsSqlDatabase)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool MsSqlUseWindowsAuth { get => (bool)this[nameof(MsSqlUseWindowsAuth)]; set => this[nameof(MsSqlUseWindowsAuth)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string MsSqlUsername { get => (string)this[nameof(MsSqlUsername)]; set => this[nameof(MsSqlUsername)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string MsSqlPassword { get => (string)this[nameof(MsSqlPassword)]; set => this[nameof(MsSqlPassword)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SqliteDataseLocation { get => (string)this[nameof(SqliteDataseLocation)]; set => this[nameof(SqliteDataseLocation)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool UseSQLite { get => (bool)this[nameof(UseSQLite)]; set => this[nameof(UseSQLite)] = value; }
    }
}
