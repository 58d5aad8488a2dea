/*
 * Supplies Entity Framework Core contexts backed by the in-memory provider, so no server is
 * needed; the connection test always reports success.
 */
using Microsoft.EntityFrameworkCore;
using ObveDex.Data.EfCore;
using ObveDex.Data.Services;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Sources
{
    public class MemoryDbProviderFactory : IDbProivderFactory
    {
        public TordeniaDbContext GetConnection()
        {
            MemoryTordeniaDbContext dbCtx = new();
            // EnsureCreated builds the schema and model seed data on first use. All contexts share
            // the store named in OnConfiguring, so data persists across calls within the process.
            dbCtx.Database.EnsureCreated();
            return dbCtx;
        }

        public TordeniaDbContext GetConnection(DbContextOptions<TordeniaDbContext> opts)
        {
            MemoryTordeniaDbContext dbCtx = new(opts);
            dbCtx.Database.EnsureCreated();
            return dbCtx;
        }

        public IDbProivderFactory.DbConnectionStatus TestConnection()
        {
            return IDbProivderFactory.DbConnectionStatus.Success;
        }

        private class MemoryTordeniaDbContext : TordeniaDbContext
        {
            public MemoryTordeniaDbContext() : base() { }
            public MemoryTordeniaDbContext(DbContextOptions<TordeniaDbContext> opts) : base(opts) { }

            protected override void OnConfiguring(DbContextOptionsBuilder options)
            {
                base.OnConfiguring(options);
                // OnConfiguring runs even when options were passed in, so the in-memory provider
                // is always applied after the base configuration.
                options.UseInMemoryDatabase("TordeniaTestDb");
            }
        }
    }
}
