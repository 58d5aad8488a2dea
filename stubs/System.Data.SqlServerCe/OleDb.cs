/*
 * Stand-in for the System.Data.OleDb members that ObveDex.Data.Legacy calls, as reached through the
 * SQL CE OLE DB provider (Microsoft.SQLSERVER.CE.OLEDB.3.5): System.Data.OleDb throws on Linux and the
 * provider is a Windows engine, so here the connection opens the same SQLite .sdf file as SqlCeConnection.
 */
using System.Data.Common;
using System.Data.SqlServerCe;

namespace System.Data.OleDb;

public sealed class OleDbConnection : SqliteBackedConnection
{
    public OleDbConnection() : base("") { }
    public OleDbConnection(string connectionString) : base(connectionString) { }
    public new OleDbCommand CreateCommand() => new() { Connection = this };
    protected override DbCommand CreateDbCommand() => CreateCommand();
}

public sealed class OleDbCommand : SqliteBackedCommand
{
    public OleDbCommand() { }
    public OleDbCommand(string commandText, OleDbConnection connection) { CommandText = commandText; Connection = connection; }
    public new OleDbConnection? Connection { get => (OleDbConnection?)base.Connection; set => base.Connection = value; }
    public new OleDbParameterCollection Parameters { get; } = new();

    /// <summary>Bound by name (@parm0 ...), null as DBNull.</summary>
    protected override IEnumerable<KeyValuePair<string, object?>> ExtraParameters()
        => Parameters.Items.Select(p => new KeyValuePair<string, object?>(p.ParameterName, p.Value));
}

public sealed class OleDbParameterCollection
{
    internal readonly List<OleDbParameter> Items = [];
    public int Count => Items.Count;
    public void Clear() => Items.Clear();

    public OleDbParameter Add(string name, OleDbType dbType, int size, string sourceColumn)
    {
        var p = new OleDbParameter { ParameterName = name, OleDbType = dbType, Size = size, SourceColumn = sourceColumn };
        Items.Add(p);
        return p;
    }
}

public sealed class OleDbParameter
{
    public string ParameterName { get; set; } = "";
    public OleDbType OleDbType { get; set; }
    public int Size { get; set; }
    public string SourceColumn { get; set; } = "";
    public bool IsNullable { get; set; }
    public object? Value { get; set; }
}

/// <summary>The OLE DB type codes (values as in System.Data.OleDb).</summary>
public enum OleDbType
{
    Empty = 0, SmallInt = 2, Integer = 3, Single = 4, Double = 5, Currency = 6, Date = 7, BSTR = 8, IDispatch = 9,
    Error = 10, Boolean = 11, Variant = 12, IUnknown = 13, Decimal = 14, TinyInt = 16, UnsignedTinyInt = 17,
    UnsignedSmallInt = 18, UnsignedInt = 19, BigInt = 20, UnsignedBigInt = 21, Filetime = 64, Guid = 72, Binary = 128,
    Char = 129, WChar = 130, Numeric = 131, DBDate = 133, DBTime = 134, DBTimeStamp = 135, PropVariant = 138,
    VarNumeric = 139, VarChar = 200, LongVarChar = 201, VarWChar = 202, LongVarWChar = 203, VarBinary = 204, LongVarBinary = 205
}
