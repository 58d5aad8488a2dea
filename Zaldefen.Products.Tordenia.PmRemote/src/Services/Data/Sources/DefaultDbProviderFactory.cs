/*
 * Supplies SQL Server contexts built on the default connection string from the data library's
 * settings, regardless of any other configured string. The connection test migrates the database
 * before asking whether a connection opens.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Diagnostics;
using ObveDex.Data.EfCore;
using ObveDex.Data.MsSql;
using ObveDex.Data.MsSql.Properties;
using ObveDex.Data.Services;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Sources
{
    public class DefaultDbProviderFactory : AbstractDbProviderFactory
    {
        public override string BuildConnectionString()
        {
            return MsSqlConnectionSettings.Default.DefaultConnectionString;
        }

        protected override TordeniaDbContext GetConnection(string cStr)
        {
            return new MsSqlDbContext(cStr);
        }

        protected override TordeniaDbContext GetConnection(string cStr, DbContextOptions<TordeniaDbContext> opts)
        {
            return new MsSqlDbContext(cStr, opts);
        }

        public override IDbProivderFactory.DbConnectionStatus TestConnection()
        {
            using (TordeniaDbContext testDb = GetConnection())
            {
                try
                {
                    // Migrate creates the database if it is missing and applies pending
                    // migrations. Any failure is traced and reported as a failed connection
                    // without rethrowing.
                    testDb.Database.Migrate();
                }
                catch (Exception ex)
                {
                    Trace.TraceError(ex.Message);
                    return IDbProivderFactory.DbConnectionStatus.Failure;
                }
                return testDb.Database.CanConnect() ? IDbProivderFactory.DbConnectionStatus.Success : IDbProivderFactory.DbConnectionStatus.Failure;
            }
        }
    }
}
