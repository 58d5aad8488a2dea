/*
 * Reads and writes SQL Server connection settings held in MsSqlConnectionSettings.Default and
 * builds connection strings from a fixed template. SetDatabase and SetServer each start from
 * GetDefaultConnStringBuilder, replace either the server or the catalog while keeping the other
 * stored value, store the result as the current string and clear UseDefaultDB. Only the
 * CurrentConnectionString and UseDefaultDB setters call Save.
 */
using ObveDex.Data.MsSql.Properties;
using ObveDex.Data.EfCore;

using Microsoft.Data.SqlClient;

namespace ObveDex.Data.MsSql.Services
{
    public static class DbConnStringService
    {
        public static string DefaultConnectionString {
            get => MsSqlConnectionSettings.Default.DefaultConnectionString;
        }

        /// <summary>
        /// The private setter means the stored string changes only through SetDatabase and
        /// SetServer, which keep it in step with DataSource and DatabaseName.
        /// </summary>
        public static string CurrentConnectionString {
            get => MsSqlConnectionSettings.Default.PresentConnectionString;
            private set {
                MsSqlConnectionSettings.Default.PresentConnectionString = value;
                MsSqlConnectionSettings.Default.Save ();
            }
        }

        /// <summary>
        /// This reads the stored data source, so it reflects SetServer.
        /// </summary>
        public static string CurrentServerName {
            get => DataSource;
        }

        public static string DatabaseName {
            get => MsSqlConnectionSettings.Default.PresentDatabaseName;
            private set {
                MsSqlConnectionSettings.Default.PresentDatabaseName = value;
            }
        }

        public static string DataSource {
            get => MsSqlConnectionSettings.Default.DataSource;
            set {
                MsSqlConnectionSettings.Default.DataSource = value;
            }
        }

        public static bool UseDefaultDB {
            get => MsSqlConnectionSettings.Default.UseDefaultConnString;
            set {
                MsSqlConnectionSettings.Default.UseDefaultConnString = value;
                MsSqlConnectionSettings.Default.Save ();
            }
        }

        /// <summary>
        /// Example: with DataSource "db01", SetDatabase("Sales") stores a string for server db01
        /// and catalog Sales, plus the template's MARS setting, 5-second timeout and Windows
        /// authentication.
        /// </summary>
        public static void SetDatabase (string databaseName)
        {
            SqlConnectionStringBuilder conStr = GetDefaultConnStringBuilder ();
            conStr.DataSource = DataSource;
            conStr.InitialCatalog = databaseName;

            CurrentConnectionString = conStr.ConnectionString;
            // DatabaseName's setter does not save; the Save in the UseDefaultDB setter on the next
            // line runs after this assignment.
            DatabaseName = databaseName;
            UseDefaultDB = false;
        }

        /// <summary>
        /// Keeps the stored DatabaseName as the catalog, so switching servers expects a database of
        /// the same name on the new server.
        /// </summary>
        public static void SetServer (string serverName)
        {
            SqlConnectionStringBuilder conStr = GetDefaultConnStringBuilder ();
            conStr.DataSource = serverName;
            conStr.InitialCatalog = DatabaseName;

            CurrentConnectionString = conStr.ConnectionString;
            DataSource = serverName;
            UseDefaultDB = false;
        }

        /// <summary>
        /// Returns a new builder on each call, so callers can change it freely; it targets the
        /// local SQLEXPRESS instance with Windows authentication.
        /// </summary>
        public static SqlConnectionStringBuilder GetDefaultConnStringBuilder ()
        {
            SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder ();

            sqlBuilder.DataSource = @"localhost\SQLEXPRESS";
            sqlBuilder.InitialCatalog = "Jalviria";
            sqlBuilder.MultipleActiveResultSets = true;
            // Connection attempts give up after 5 seconds.
            sqlBuilder.ConnectTimeout = 5;
            sqlBuilder.IntegratedSecurity = true;

            return sqlBuilder;
        }
    }
}
