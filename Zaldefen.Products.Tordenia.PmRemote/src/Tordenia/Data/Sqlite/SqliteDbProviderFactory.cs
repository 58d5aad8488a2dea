/*
 * Builds SQLite database contexts that all point at one database file, taken from a saved setting
 * or a default location. The connection check first applies pending migrations and then asks
 * whether the database can be reached. Either failure is reported as Failure. Backups
 * copy the file into its own folder under a UTC timestamped name.
 */
using System;
using System.Collections.Generic;

#nullable enable

namespace Tordenia.Data.Sqlite;

using System.IO;
using System.Diagnostics;
using Microsoft.EntityFrameworkCore;
using ObveDex.Data.EfCore;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using ObveDex.Data.Services;

public class SqliteDbProviderFactory : ObveDex.Data.Services.AbstractDbProviderFactory
{
    protected readonly FileInfo dbFile;
        

    /// <summary>
    /// An empty or missing setting falls back to the context's default file.
    /// </summary>
    public SqliteDbProviderFactory() : this(
        string.IsNullOrEmpty( DbSettings.Default.SqliteDataseLocation ) 
            ? SqliteDbContext.GetDefaultDbFile().FullName
            : DbSettings.Default.SqliteDataseLocation)
    {
    }

    public SqliteDbProviderFactory(string dbFile)
    {
        this.dbFile = new FileInfo(dbFile);
    }

    public override string BuildConnectionString()
    {
        return $"Data Source={dbFile.FullName}";
    }

    public override IDbProivderFactory.DbConnectionStatus TestConnection()
    {
        using var c = GetConnection();
        try
        {
            c.Database.Migrate();
        }
        catch( Exception x )
        {
            Trace.TraceError( x.Message );
            // Migration errors are traced and returned as a status rather than thrown.
            return IDbProivderFactory.DbConnectionStatus.Failure;
        }
        return c.Database.CanConnect()
            ? IDbProivderFactory.DbConnectionStatus.Success
            : IDbProivderFactory.DbConnectionStatus.Failure; ;
    }

    protected override TordeniaDbContext GetConnection(string cStr)
    {
        return new SqliteDbContext( cStr );
    }

    protected override TordeniaDbContext GetConnection( string cStr, DbContextOptions<TordeniaDbContext> opts )
    {
        return new SqliteDbContext( cStr, opts );
    }

    public void BackupDbFile()
    {
        var name = Path.GetFileNameWithoutExtension( dbFile.Name );
        var timestamp = DateTimeOffset.UtcNow.ToString( "yyyyMMddTHHmmssZ" );
        name = $"{name}.{timestamp}.pmbk";
        name = Path.Combine( dbFile.Directory!.FullName, name );
        Trace.WriteLine( name );

        // CopyTo without overwrite throws if a backup with the same second-resolution name already
        // exists.
        dbFile.CopyTo( name );
    }
}
