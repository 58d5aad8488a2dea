/*
 * SQL Server context that takes its connection string from an argument or the stored default and
 * hands it to UseSqlServer during configuration. Unlike MsSqlDbContext it never changes the
 * command timeout, so commands keep the provider default. Saving forces automatic change detection
 * on, and model building adds the base seed data.
 */
using Microsoft.EntityFrameworkCore;
using ObveDex.Data.EfCore;
using ObveDex.Data.MsSql.Properties;

namespace ObveDex.Data.MsSql
{
    public class MsSqlNewDbContext : TordeniaDbContext
    {

        private readonly string connString;
        private readonly bool seed = true;

        public MsSqlNewDbContext () : this(MsSqlConnectionSettings.Default.DefaultConnectionString)
        {
            seed = true;
        }

        public MsSqlNewDbContext (string connString)
        {
            this.connString = connString;
        }

        /// <summary>
        /// Pairs the stored default connection string with the supplied options; the options go to
        /// the base context and the string is kept for OnConfiguring.
        /// </summary>
        public MsSqlNewDbContext (DbContextOptions<TordeniaDbContext> opts) : this(MsSqlConnectionSettings.Default.DefaultConnectionString, opts) { }

        public MsSqlNewDbContext (string connString, DbContextOptions<TordeniaDbContext> opts) : base(opts)
        {
            this.connString = connString;
        }

        protected override void OnConfiguring (DbContextOptionsBuilder options)
        {
            options.EnableSensitiveDataLogging (true);

            base.OnConfiguring (options);
            options.UseSqlServer (connString);
        }

        public override int SaveChanges ()
        {
            // Base SaveChanges detects changes to tracked entities only while this flag is on.
            ChangeTracker.AutoDetectChangesEnabled = true;
            var result = base.SaveChanges ();
            ChangeTracker.AutoDetectChangesEnabled = true;
            return result;
        }

        protected override void OnModelCreating (ModelBuilder modelBuilder)
        {
            base.OnModelCreating (modelBuilder);

            // seed stays true in every constructor, so seeding runs each time the model is built.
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
