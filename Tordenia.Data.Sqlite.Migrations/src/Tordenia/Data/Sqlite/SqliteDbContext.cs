namespace Tordenia.Data.Sqlite
{
    using System.IO;
    using Microsoft.EntityFrameworkCore;
    using ObveDex.Data.EfCore;

    public class SqliteDbContext : TordeniaDbContext
    {
        private readonly string connString;

        // Every constructor seeds (as MsSqlDbContext does): the migrations carry the seed data, so
        // a model without it would differ from them.
        private readonly bool seed = true;

        public SqliteDbContext()
            : this(GetDefaultConnectionString())
        {
            // This runs after the chained constructor has stored the default connection string.
            this.seed = true;
        }

        public SqliteDbContext(string connString)
        {
            this.connString = connString;
        }

        public SqliteDbContext(string connString, DbContextOptions<TordeniaDbContext> opts)
            : base(opts)
        {
            this.connString = connString;
        }

        /// <inheritdoc/>
        protected override void OnConfiguring(DbContextOptionsBuilder options)
        {
            base.OnConfiguring(options);
            options.UseSqlite(this.connString);
        }

        public static string GetDefaultConnectionString()
        {
            // Gives "Data Source=" followed by the full path of JalviriaDatabase.db in the user's
            // Documents folder.
            return "Data Source=" + GetDefaultDbFile().FullName;
        }

        public static FileInfo GetDefaultDbFile()
        {
            return new FileInfo(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), "JalviriaDatabase.db"));
        }

        /// <inheritdoc/>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);
            // EF Core by default builds the model once per context type and caches it, so the seed
            // flag of the first instance to build the model applies to every later instance.
            if (this.seed)
            {
                this.SeedData(modelBuilder);
            }
        }
    }
}
