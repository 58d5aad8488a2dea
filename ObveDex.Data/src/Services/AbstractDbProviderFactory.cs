/*
 * Wraps Entity Framework context creation behind a connection string supplied by a subclass. Each
 * connection string is logged with password values masked before the call goes on to the
 * subclass's protected GetConnection overloads. TestConnection builds on the parameterless
 * GetConnection: it can apply migrations, then checks that the database is reachable, then reports
 * a version mismatch while migrations remain pending. UpgradeDatabase takes the same path but
 * returns a plain success flag.
 */
using System.Diagnostics;
using Microsoft.EntityFrameworkCore;
using ObveDex.Data.EfCore;

namespace ObveDex.Data.Services {
    public abstract class AbstractDbProviderFactory : IDbProivderFactory {
        public bool AutoMigrateDatabase { get; set; } = true;
        #region abstract methods
        public abstract string BuildConnectionString();
        protected abstract TordeniaDbContext GetConnection(string cStr);
        protected abstract TordeniaDbContext GetConnection(string cStr, DbContextOptions<TordeniaDbContext> opts);
        #endregion abstract methods

        #region virtual methods
        /// <summary>
        /// Public entry point: subclasses supply both the connection string and the context, and
        /// this layer only adds the masked trace line.
        /// </summary>
        public virtual TordeniaDbContext GetConnection() {
            var cstr = BuildConnectionString();
            System.Diagnostics.Trace.WriteLine("DB Connection:  " + HideSecrets(cstr));
            return GetConnection(cstr);
        }
        public virtual TordeniaDbContext GetConnection(DbContextOptions<TordeniaDbContext> opts) {
            var cstr = BuildConnectionString();
            System.Diagnostics.Trace.WriteLine("DB Connection:  " + HideSecrets(cstr));
            return GetConnection(cstr, opts);
        }
        #endregion

        /// <summary>
        /// Parses the string as key/value pairs and replaces any Password or Pwd value with
        /// asterisks, so the trace output does not show them. A string the builder cannot parse
        /// yields an empty string rather than the raw text.
        /// </summary>
        static string HideSecrets(string cstr) {
            try {
                var csb = new System.Data.Common.DbConnectionStringBuilder { ConnectionString = cstr };
                foreach(var key in new[] { "Password", "Pwd" }) {
                    if(csb.ContainsKey(key)) {
                        csb[key] = "*****";
                    }
                }
                return csb.ConnectionString;
            } catch(System.ArgumentException) {
                return string.Empty;
            }
        }

        public virtual IDbProivderFactory.DbConnectionStatus TestConnection() {
            using(var ctx = this.GetConnection()) {
                // Migration runs before the pending-migration check so that a successful upgrade
                // reports Success. A failed migration is only logged, and the leftover pending
                // migrations then surface as VersionMismatch.
                if(this.AutoMigrateDatabase) {
                    try {
                        ctx.Database.Migrate();
                    } catch(System.Exception ex) {
                        Trace.TraceError(ex.Message);
                    }
                }
                try {
                    if(!ctx.Database.CanConnect()) {
                        return IDbProivderFactory.DbConnectionStatus.Failure;
                    }
                } catch(System.Exception ex) {
                    Trace.TraceError(ex.Message);
                    return IDbProivderFactory.DbConnectionStatus.Failure;
                }
                if(!CheckVersion(ctx)) {
                    return IDbProivderFactory.DbConnectionStatus.VersionMismatch;
                } else {
                    return IDbProivderFactory.DbConnectionStatus.Success;
                }
            }
        }
        /// <summary>
        /// Walks every pending migration rather than stopping at the first, so each one is traced.
        /// An empty list means the schema is current.
        /// </summary>
        protected virtual bool CheckVersion(TordeniaDbContext dbCtx) {
            var pendingMigrations = dbCtx.Database.GetPendingMigrations();
            bool flag = true;
            foreach(string pendingMigration in pendingMigrations) {
                flag = false;
                Trace.WriteLine("Detected unapplied database migration:  " + pendingMigration);
            }
            return flag;
        }
        protected bool UpgradeDatabase() {
            using(var ctx = GetConnection()) {
                try {
                    ctx.Database.Migrate();
                } catch(System.Exception ex) {
                    Trace.TraceError(ex.Message);
                    return false;
                }
                return ctx.Database.CanConnect();
            }
        }

    }
}
