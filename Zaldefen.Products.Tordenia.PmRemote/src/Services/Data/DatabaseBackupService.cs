/*
 * Backs up and restores the application database. With the SQLite provider a backup is the
 * provider's timestamped copy of the database file (<name>.<UTC time>.pmbk, beside it), and a
 * restore copies the newest such backup over the database file. Other providers have no file
 * here to copy, so both calls refuse them.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using ObveDex.Data.Services;
using Tordenia.Data.Sqlite;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data
{
    public static class DatabaseBackupService
    {
        public static void SaveBackupDatabase() => SqliteProvider().BackupDbFile();

        public static void LoadBackupDatabase()
        {
            var dbFile = new FileInfo(new SqliteConnectionStringBuilder(SqliteProvider().BuildConnectionString()).DataSource);
            var backup = dbFile.Directory!.GetFiles(Path.GetFileNameWithoutExtension(dbFile.Name) + ".*.pmbk")
                .OrderByDescending(x => x.Name)
                .FirstOrDefault() ?? throw new FileNotFoundException("No backup of the database was found.", dbFile.FullName);
            // Pooled connections would keep the old file open.
            SqliteConnection.ClearAllPools();
            backup.CopyTo(dbFile.FullName, true);
        }

        private static SqliteDbProviderFactory SqliteProvider() =>
            ResourceLocator.StaticResolve<IDbProivderFactory>() as SqliteDbProviderFactory
            ?? throw new NotSupportedException("Backup and restore work on the SQLite database only.");
    }
}
