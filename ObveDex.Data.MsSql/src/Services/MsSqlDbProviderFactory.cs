/*
 * Builds SQL Server connection strings from server, port, database and credential properties, and
 * creates MsSqlDbContext instances for the abstract provider factory. BuildConnectionString reads
 * the properties when it is called, so set them first. The two GetConnection overrides pass a
 * given connection string, and optionally EF Core options, straight to MsSqlDbContext.
 */
using Microsoft.Data.SqlClient;
using ObveDex.Data.EfCore;
using ObveDex.Data.MsSql.Properties;
using ObveDex.Data.Services;

namespace ObveDex.Data.MsSql.Services
{
    public class MsSqlDbProviderFactory : AbstractDbProviderFactory
    {
        public string ServerAddress { get; set; }
        /// <summary>
        /// Used only when UseDefaultPort is false; the ushort type keeps it between 0 and 65535.
        /// </summary>
        public ushort Port { get; set; }
        public bool UseDefaultPort { get; set; } = true;

        public string Database { get; set; }

        public bool UseWindowsAuth { get; set; } = true;
        public string Username { get; set; }
        public string Password { get; set; }

        public MsSqlDbProviderFactory()
        {
        }

        protected override TordeniaDbContext GetConnection (string cStr)
        {
            return new MsSqlDbContext (cStr);
        }

        protected override TordeniaDbContext GetConnection (string cStr, Microsoft.EntityFrameworkCore.DbContextOptions<TordeniaDbContext> opts)
        {
            return new MsSqlDbContext (cStr, opts);
        }

        /// <summary>
        /// Example: ServerAddress "db01", Port 1433 and UseDefaultPort false give the data source
        /// "db01,1433"; with UseDefaultPort true it is just "db01", and a null address becomes an
        /// empty string.
        /// </summary>
        public override string BuildConnectionString ()
        {
            var sqlBuilder = new SqlConnectionStringBuilder ();

            //* Server name
            sqlBuilder.DataSource = UseDefaultPort ? ServerAddress ?? "" : $"{ServerAddress},{Port}";


            //* We unfortunately can't change the InitialCatalog (aka Database Name, aka Catalog Name)
            //* without completely creating a new context with the updated connection string..
            sqlBuilder.InitialCatalog = Database ?? "";
            // Multiple active result sets let several readers stay open on one connection at the
            // same time.
            sqlBuilder.MultipleActiveResultSets = true;
            sqlBuilder.ConnectTimeout = 5;

            //* Windows authentication  vs  username +- password
            if (UseWindowsAuth)
            {
                sqlBuilder.IntegratedSecurity = true;
            }
            else
            {
                // Username and Password are copied as given; when UseWindowsAuth is true they are
                // ignored.
                sqlBuilder.IntegratedSecurity = false;
                sqlBuilder.UserID = Username;
                sqlBuilder.Password = Password;
            }

            return sqlBuilder.ConnectionString;
        }
    }
}
