/*
 * Entity Framework Core context for SQL Server that takes its connection string from an argument
 * or from the stored default setting, and keeps it for UseSqlServer in OnConfiguring. Constructors
 * that take options pass them to the base context, and only the two-argument one also raises the
 * command timeout. Saving forces automatic change detection on, and model building adds the base
 * seed data when the seed flag is set.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.SqlServer;
using ObveDex.Data.EfCore;
using ObveDex.Data.MsSql.Properties;

namespace ObveDex.Data.MsSql
{
    public class MsSqlDbContext : TordeniaDbContext
    {
        /// <summary>
        /// Measured in seconds, so 3600 lets a single command run for up to one hour.
        /// </summary>
        const int COMMAND_TIMEOUT = 3600;
        private readonly string connString;

        private readonly bool seed = true;

        public MsSqlDbContext () : this(MsSqlConnectionSettings.Default.DefaultConnectionString)
        {
            seed = true;
        }

        public MsSqlDbContext(string connString)
        {
            this.connString = connString;
        }

        public MsSqlDbContext (DbContextOptions<TordeniaDbContext> opts) : this(MsSqlConnectionSettings.Default.DefaultConnectionString, opts) { }

        /// <summary>
        /// The timeout is set through Database, so it applies to this instance only; the
        /// string-only constructor leaves the provider default in place.
        /// </summary>
        public MsSqlDbContext (string connString, DbContextOptions<TordeniaDbContext> opts) : base(opts) {
            this.connString = connString;
            this.Database.SetCommandTimeout (COMMAND_TIMEOUT);
        }

        protected override void OnConfiguring (DbContextOptionsBuilder options)
        {
            options.EnableSensitiveDataLogging (true);

            base.OnConfiguring (options);

            // Registers SQL Server with the string kept by the constructor, after the base class
            // has configured the builder.
            options.UseSqlServer (connString);
        }

        public override int SaveChanges ()
        {
            // Base SaveChanges scans tracked entities for changes only while this flag is on, so
            // edits made while it was off are still written.
            ChangeTracker.AutoDetectChangesEnabled = true;
            var result = base.SaveChanges ();
            ChangeTracker.AutoDetectChangesEnabled = true;
            return result;
        }

        protected override void OnModelCreating (ModelBuilder modelBuilder)
        {
            base.OnModelCreating (modelBuilder);

            // Every constructor here leaves seed true, so the base seed data is added to the model
            // each time it is built.
            if (seed)
            {
                base.SeedData (modelBuilder);
            }
        }

        public string ConnectionString {
            get => connString;
        }
    }
}
