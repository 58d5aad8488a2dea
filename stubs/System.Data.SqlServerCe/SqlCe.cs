/*
 * Stand-in for System.Data.SqlServerCe (SQL Server Compact 3.5): the members the project calls,
 * carried out on the SQLite file by SqliteBackedConnection/SqliteBackedCommand.
 */
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe;

public sealed class SqlCeConnection : SqliteBackedConnection
{
    public SqlCeConnection() : base("") { }
    public SqlCeConnection(string connectionString) : base(connectionString) { }
    public new SqlCeCommand CreateCommand() => new() { Connection = this };
    protected override DbCommand CreateDbCommand() => CreateCommand();
}

public sealed class SqlCeCommand : SqliteBackedCommand
{
    public SqlCeCommand() { }
    public SqlCeCommand(string commandText) { CommandText = commandText; }
    public SqlCeCommand(string commandText, SqlCeConnection connection) { CommandText = commandText; Connection = connection; }
    public new SqlCeConnection? Connection { get => (SqlCeConnection?)base.Connection; set => base.Connection = value; }
    public new SqliteParameterCollection Parameters => (SqliteParameterCollection)base.Parameters;
    public new CeDataReader ExecuteReader() => (CeDataReader)base.ExecuteReader();
}

/// <summary>Fills a DataTable from a SELECT; the connection is opened and closed around it if it was closed.</summary>
public sealed class SqlCeDataAdapter : DbDataAdapter
{
    public SqlCeDataAdapter() { }
    public SqlCeDataAdapter(SqlCeCommand selectCommand) { SelectCommand = selectCommand; }
    public SqlCeDataAdapter(string selectCommandText, SqlCeConnection connection) { SelectCommand = new SqlCeCommand(selectCommandText, connection); }
    public SqlCeDataAdapter(string selectCommandText, string connectionString) : this(selectCommandText, new SqlCeConnection(connectionString)) { }
}

/// <summary>The engine object; SQL CE uses it to create, upgrade or repair a file.</summary>
public sealed class SqlCeEngine : IDisposable
{
    public SqlCeEngine() { }
    public SqlCeEngine(string connectionString) { LocalConnectionString = connectionString; }
    public string LocalConnectionString { get; set; } = "";

    /// <summary>Makes a new, empty .sdf file; fails if the file exists, as SQL CE does.</summary>
    public void CreateDatabase()
    {
        var path = new SqlCeConnection(LocalConnectionString).DataSource;
        if (File.Exists(path)) throw new IOException($"The database file {path} already exists.");
        using var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString());
        c.Open();
    }

    public void Dispose() { }
}
