/*
 * Supplies SQL Server contexts whose connection string is chosen by a settings flag: either the
 * stored default or the currently configured string. Testing a connection migrates the database
 * first, which can change its schema, then checks that a connection opens.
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
    public class MultiLocalDbProviderFactory : AbstractDbProviderFactory
    {
        public override string BuildConnectionString()
        {
            // E.g. with UseDefaultConnString false, PresentConnectionString is used even if
            // DefaultConnectionString is also set.
            return MsSqlConnectionSettings.Default.UseDefaultConnString
                ? MsSqlConnectionSettings.Default.DefaultConnectionString
                : MsSqlConnectionSettings.Default.PresentConnectionString;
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
                    testDb.Database.Migrate();
                }
                catch (Exception ex)
                {
                    // Any migration failure, including an unreachable server, is traced by message
                    // only and reported as ConnectionFailed.
                    Trace.TraceError(ex.Message);
                    return IDbProivderFactory.DbConnectionStatus.Failure;
                }
                return testDb.Database.CanConnect() ? IDbProivderFactory.DbConnectionStatus.Success : IDbProivderFactory.DbConnectionStatus.Failure;
            }
        }
    }
}
