/*
 * Fills the SQL Server provider's connection fields from stored application settings when an
 * instance is constructed.
 */
using Microsoft.EntityFrameworkCore;
using ObveDex.Data.EfCore;
using ObveDex.Data.MsSql;
using ObveDex.Data.MsSql.Properties;
using ObveDex.Data.MsSql.Services;
using ObveDex.Data.Services;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Sources
{
    public class PreConfiguredMsSqlDbProviderFactory : MsSqlDbProviderFactory
    {
        public PreConfiguredMsSqlDbProviderFactory()
        {
            ServerAddress = DbSettings.Default.MsSqlServerAddress;
            UseDefaultPort = DbSettings.Default.MsSqlServerPortUseDefault;
            // The port comes from the default-port setting when UseDefaultPort is set, otherwise
            // from the custom port setting. Values are read once, so later settings changes need a
            // new instance.
            Port = UseDefaultPort ? DbSettings.Default.MsSqlServerPortDefault : DbSettings.Default.MsSqlServerPort;
            Database = DbSettings.Default.MsSqlDatabase;
            UseWindowsAuth = DbSettings.Default.MsSqlUseWindowsAuth;
            Username = DbSettings.Default.MsSqlUsername;
            Password = DbSettings.Default.MsSqlPassword;
        }
    }
}
