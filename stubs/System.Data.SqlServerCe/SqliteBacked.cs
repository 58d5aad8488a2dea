/*
 * Stand-in for SQL Server Compact 3.5: System.Data.SqlServerCe, and the SQL CE OLE DB provider
 * (Microsoft.SQLSERVER.CE.OLEDB.3.5) that System.Data.OleDb reaches on Windows. An .sdf file here is
 * a SQLite database run by Microsoft.Data.Sqlite. This file holds what both front ends share: the
 * connection ("Data Source=file.sdf[;Provider=...]"), the command that turns the SQL CE statements the
 * callers send into SQLite ones (INFORMATION_SCHEMA.TABLES/COLUMNS/INDEXES, ALTER TABLE ADD of several
 * columns, ALTER COLUMN, DROP/ADD CONSTRAINT, ADD PRIMARY KEY/UNIQUE, by rebuilding the table where SQLite
 * has no such statement) and the reader that hands out values in the CLR types SQL CE gives for the
 * declared column types (INT -> Int32, SMALLINT -> Int16, REAL -> Single, FLOAT -> Double, BIT -> Boolean,
 * DATETIME -> DateTime ...).
 */
using System.Collections;
using System.Data.Common;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe;

/// <summary>Connection to an .sdf file (a SQLite file here).</summary>
public abstract class SqliteBackedConnection : DbConnection
{
    internal SqliteConnection? Inner;
    internal SqliteTransaction? Transaction;

    protected SqliteBackedConnection(string connectionString) { ConnectionString = connectionString; }

    public override string ConnectionString { get; set; } = "";
    public override string Database => "";
    public override string DataSource => FilePath;
    public override string ServerVersion => "3.5.8080.0";
    public override ConnectionState State => Inner?.State ?? ConnectionState.Closed;
    public override void ChangeDatabase(string databaseName) => throw new NotSupportedException();

    /// <summary>The file named by "Data Source"; Provider and other keys are ignored.</summary>
    internal string FilePath
    {
        get
        {
            var b = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
            return b.TryGetValue("Data Source", out var v) ? v?.ToString() ?? "" : "";
        }
    }

    /// <summary>Like SQL CE, only an existing file opens (SqlCeEngine.CreateDatabase makes one).</summary>
    public override void Open()
    {
        if (Inner is not null) return;
        var cs = new SqliteConnectionStringBuilder { DataSource = FilePath, Mode = SqliteOpenMode.ReadWrite, Pooling = false };
        Inner = new SqliteConnection(cs.ToString());
        try { Inner.Open(); }
        catch { Inner.Dispose(); Inner = null; throw; }
    }

    public override void Close()
    {
        Transaction = null;
        Inner?.Dispose();
        Inner = null;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing) Close();
        base.Dispose(disposing);
    }

    protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        => Transaction = (Inner ?? throw new InvalidOperationException("The connection is not open.")).BeginTransaction();
}

/// <summary>Command that carries out SQL CE statements on the SQLite file.</summary>
public abstract class SqliteBackedCommand : DbCommand
{
    private SqliteBackedConnection? connection;
    private readonly SqliteCommand proto = new();

    public override string CommandText { get; set; } = "";
    public override int CommandTimeout { get; set; } = 30;
    public override CommandType CommandType { get; set; } = CommandType.Text;
    public override bool DesignTimeVisible { get; set; }
    public override UpdateRowSource UpdatedRowSource { get; set; }
    protected override DbConnection? DbConnection { get => connection; set => connection = (SqliteBackedConnection?)value; }
    protected override DbTransaction? DbTransaction { get; set; }
    protected override DbParameterCollection DbParameterCollection => proto.Parameters;
    public override void Cancel() { }
    public override void Prepare() { }
    protected override DbParameter CreateDbParameter() => new SqliteParameter();

    /// <summary>Parameters a front end keeps in its own collection (OleDb), as name/value pairs.</summary>
    protected virtual IEnumerable<KeyValuePair<string, object?>> ExtraParameters() => [];

    private SqliteConnection Open => connection?.Inner ?? throw new InvalidOperationException("The command needs an open connection.");

    private SqliteCommand Make(string sql)
    {
        var c = Open.CreateCommand();
        c.CommandText = sql;
        c.CommandTimeout = CommandTimeout;
        if (connection!.Transaction?.Connection is not null) c.Transaction = connection.Transaction;
        foreach (SqliteParameter p in proto.Parameters) c.Parameters.AddWithValue(p.ParameterName, p.Value ?? DBNull.Value);
        foreach (var p in ExtraParameters()) c.Parameters.AddWithValue(p.Key, p.Value ?? DBNull.Value);
        return c;
    }

    public override int ExecuteNonQuery()
    {
        var n = 0;
        foreach (var sql in Translate(CommandText))
        {
            using var c = Make(sql);
            n += c.ExecuteNonQuery();
        }
        return n;
    }

    public override object? ExecuteScalar()
    {
        using var r = ExecuteDbDataReader(CommandBehavior.Default);
        return r.Read() && r.FieldCount > 0 ? r.GetValue(0) : null;
    }

    protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
    {
        var statements = Translate(CommandText);
        for (var i = 0; i < statements.Count - 1; i++)
        {
            using var pre = Make(statements[i]);
            pre.ExecuteNonQuery();
        }
        var c = Make(statements[^1]);
        return new CeDataReader(c.ExecuteReader(), c);
    }

    #region SQL CE -> SQLite

    private const RegexOptions RX = RegexOptions.IgnoreCase | RegexOptions.Singleline;

    // Filled again before each statement that reads INFORMATION_SCHEMA, with SQL CE's column names.
    private const string SchemaViews = """
        CREATE TEMP TABLE IF NOT EXISTS INFORMATION_SCHEMA_TABLES (TABLE_CATALOG NVARCHAR(128), TABLE_SCHEMA NVARCHAR(128), TABLE_NAME NVARCHAR(128), TABLE_TYPE NVARCHAR(128));
        CREATE TEMP TABLE IF NOT EXISTS INFORMATION_SCHEMA_COLUMNS (TABLE_NAME NVARCHAR(128), COLUMN_NAME NVARCHAR(128), ORDINAL_POSITION INT, COLUMN_DEFAULT NVARCHAR(4000), IS_NULLABLE NVARCHAR(3), DATA_TYPE NVARCHAR(128), CHARACTER_MAXIMUM_LENGTH INT);
        CREATE TEMP TABLE IF NOT EXISTS INFORMATION_SCHEMA_INDEXES (TABLE_NAME NVARCHAR(128), INDEX_NAME NVARCHAR(128), PRIMARY_KEY BIT, [UNIQUE] BIT, COLUMN_NAME NVARCHAR(128), ORDINAL_POSITION INT);
        DELETE FROM temp.INFORMATION_SCHEMA_TABLES; DELETE FROM temp.INFORMATION_SCHEMA_COLUMNS; DELETE FROM temp.INFORMATION_SCHEMA_INDEXES;
        INSERT INTO temp.INFORMATION_SCHEMA_TABLES SELECT NULL, NULL, name, 'TABLE' FROM main.sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%';
        INSERT INTO temp.INFORMATION_SCHEMA_COLUMNS SELECT m.name, p.name, p.cid + 1, p.dflt_value, CASE WHEN p."notnull" THEN 'NO' ELSE 'YES' END,
            lower(trim(CASE WHEN instr(p.type, '(') > 0 THEN substr(p.type, 1, instr(p.type, '(') - 1) ELSE p.type END)),
            CASE WHEN instr(p.type, '(') > 0 THEN CAST(substr(p.type, instr(p.type, '(') + 1) AS INTEGER) END
            FROM main.sqlite_master m, pragma_table_info(m.name) p WHERE m.type = 'table' AND m.name NOT LIKE 'sqlite%';
        INSERT INTO temp.INFORMATION_SCHEMA_INDEXES SELECT m.name, l.name, l.origin = 'pk', l."unique", i.name, i.seqno + 1
            FROM main.sqlite_master m, pragma_index_list(m.name) l, pragma_index_info(l.name) i WHERE m.type = 'table' AND m.name NOT LIKE 'sqlite%';
        """;

    /// <summary>One SQL CE statement as the SQLite statements that carry it out.</summary>
    private List<string> Translate(string sql)
    {
        sql = sql.Trim().TrimEnd(';').Trim();
        if (Regex.IsMatch(sql, @"\bINFORMATION_SCHEMA\s*\.", RX))
            return [SchemaViews, Regex.Replace(sql, @"\bINFORMATION_SCHEMA\s*\.\s*(\w+)", "temp.INFORMATION_SCHEMA_$1", RX)];

        var alter = Regex.Match(sql, @"^ALTER\s+TABLE\s+\[?(\w+)\]?\s+(.*)$", RX);
        if (!alter.Success) return [sql];
        string table = alter.Groups[1].Value, rest = alter.Groups[2].Value.Trim();
        Match m;
        if ((m = Regex.Match(rest, @"^ADD\s+(?:CONSTRAINT\s+\[?\w+\]?\s+)?PRIMARY\s+KEY\s*\((.*)\)$", RX)).Success)
            return Rebuild(table, t => t.PrimaryKey = Names(m.Groups[1].Value));
        if ((m = Regex.Match(rest, @"^ADD\s+(?:CONSTRAINT\s+\[?\w+\]?\s+)?UNIQUE\s*\((.*)\)$", RX)).Success)
            return Rebuild(table, t => t.Uniques.Add(("", Names(m.Groups[1].Value))));
        if ((m = Regex.Match(rest, @"^ADD\s+(?:COLUMN\s+)?(.*)$", RX)).Success)
            return SplitTopLevel(m.Groups[1].Value).Select(col => $"ALTER TABLE [{table}] ADD COLUMN {col}").ToList();
        if ((m = Regex.Match(rest, @"^ALTER\s+COLUMN\s+\[?(\w+)\]?\s+(.*)$", RX)).Success)
        {
            var name = m.Groups[1].Value;
            var notNull = Regex.IsMatch(m.Groups[2].Value, @"\bNOT\s+NULL\b", RX);
            var type = Regex.Replace(Regex.Replace(m.Groups[2].Value, @"\b(NOT\s+)?NULL\b", "", RX), @"\s+\(", "(").Trim();
            return Rebuild(table, t =>
            {
                var i = t.Columns.FindIndex(c => c.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
                if (i < 0) throw new InvalidOperationException($"The column {name} is not in the table {table}.");
                t.Columns[i] = t.Columns[i] with { Type = type, NotNull = notNull };
            });
        }
        if ((m = Regex.Match(rest, @"^DROP\s+CONSTRAINT\s+\[?(\w+)\]?$", RX)).Success)
        {
            var name = m.Groups[1].Value;
            return Rebuild(table, t =>
            {
                // SQLite keeps constraints as indexes: sqlite_autoindex_T_N (unique or primary key).
                if (t.Uniques.RemoveAll(u => u.Name.Equals(name, StringComparison.OrdinalIgnoreCase)) > 0) return;
                if (name.Equals(t.PrimaryKeyIndex, StringComparison.OrdinalIgnoreCase) || name.StartsWith("PK", StringComparison.OrdinalIgnoreCase))
                    t.PrimaryKey = [];
                else if (t.Indexes.RemoveAll(x => x.Name.Equals(name, StringComparison.OrdinalIgnoreCase)) == 0)
                    throw new InvalidOperationException($"The constraint {name} is not on the table {table}.");
            });
        }
        return [sql];
    }

    private static List<string> Names(string list) => SplitTopLevel(list).Select(x => x.Trim().Trim('[', ']', '"')).ToList();

    /// <summary>Splits "a INT, b NVARCHAR(5) DEFAULT ','" at the commas outside brackets and quotes.</summary>
    private static List<string> SplitTopLevel(string text)
    {
        var parts = new List<string>();
        var sb = new StringBuilder();
        int depth = 0;
        bool quoted = false;
        foreach (var ch in text)
        {
            if (ch == '\'') quoted = !quoted;
            else if (!quoted && ch == '(') depth++;
            else if (!quoted && ch == ')') depth--;
            else if (!quoted && depth == 0 && ch == ',') { parts.Add(sb.ToString().Trim()); sb.Clear(); continue; }
            sb.Append(ch);
        }
        if (sb.ToString().Trim().Length > 0) parts.Add(sb.ToString().Trim());
        return parts;
    }

    private sealed record Column(string Name, string Type, bool NotNull, string? Default);

    private sealed class TableShape
    {
        public List<Column> Columns = [];
        public List<string> PrimaryKey = [];
        public string? PrimaryKeyIndex;
        public List<(string Name, List<string> Cols)> Uniques = [];
        public List<(string Name, string Sql)> Indexes = [];
    }

    /// <summary>Reads the table's shape, changes it and makes the statements that rebuild the table.</summary>
    private List<string> Rebuild(string table, Action<TableShape> change)
    {
        var t = new TableShape();
        var pk = new SortedList<long, string>();
        foreach (var r in Rows($"PRAGMA table_info([{table}])"))
        {
            t.Columns.Add(new Column((string)r["name"]!, (string)r["type"]!, (long)r["notnull"]! != 0, r["dflt_value"] as string));
            if ((long)r["pk"]! > 0) pk.Add((long)r["pk"]!, (string)r["name"]!);
        }
        if (t.Columns.Count == 0) throw new InvalidOperationException($"The table {table} does not exist.");
        t.PrimaryKey = [.. pk.Values];
        foreach (var r in Rows($"PRAGMA index_list([{table}])"))
        {
            string name = (string)r["name"]!, origin = (string)r["origin"]!;
            if (origin == "pk") t.PrimaryKeyIndex = name;
            else if (origin == "u") t.Uniques.Add((name, Rows($"PRAGMA index_info([{name}])").Select(x => (string)x["name"]!).ToList()));
            else t.Indexes.Add((name, (string)Rows($"SELECT sql FROM main.sqlite_master WHERE name = '{name.Replace("'", "''")}'")[0]["sql"]!));
        }
        var before = t.Columns.Select(c => c.Name).ToList();
        change(t);

        var defs = t.Columns.Select(c => $"[{c.Name}] {c.Type}{(c.NotNull ? " NOT NULL" : "")}{(c.Default is null ? "" : " DEFAULT " + c.Default)}").ToList();
        if (t.PrimaryKey.Count > 0) defs.Add($"PRIMARY KEY ({string.Join(", ", t.PrimaryKey.Select(x => $"[{x}]"))})");
        defs.AddRange(t.Uniques.Select(u => $"UNIQUE ({string.Join(", ", u.Cols.Select(x => $"[{x}]"))})"));
        var cols = string.Join(", ", before.Where(b => t.Columns.Any(c => c.Name == b)).Select(x => $"[{x}]"));
        var list = new List<string>
        {
            $"CREATE TABLE [ce_rebuild_{table}] ({string.Join(", ", defs)})",
            $"INSERT INTO [ce_rebuild_{table}] ({cols}) SELECT {cols} FROM [{table}]",
            $"DROP TABLE [{table}]",
            $"ALTER TABLE [ce_rebuild_{table}] RENAME TO [{table}]"
        };
        list.AddRange(t.Indexes.Select(x => x.Sql));
        return list;
    }

    private List<Dictionary<string, object?>> Rows(string sql)
    {
        using var c = Make(sql);
        using var r = c.ExecuteReader();
        var rows = new List<Dictionary<string, object?>>();
        while (r.Read())
            rows.Add(Enumerable.Range(0, r.FieldCount).ToDictionary(r.GetName, i => r.IsDBNull(i) ? null : r.GetValue(i)));
        return rows;
    }

    #endregion
}

/// <summary>Reader that gives each value the CLR type SQL CE gives for the column's declared type.</summary>
public sealed class CeDataReader : DbDataReader
{
    private readonly SqliteDataReader r;
    private readonly SqliteCommand command;

    internal CeDataReader(SqliteDataReader reader, SqliteCommand command) { r = reader; this.command = command; }

    /// <summary>SQL CE type names to CLR types; null for a name SQLite made up for an expression.</summary>
    internal static Type? ClrType(string? declared)
    {
        var t = (declared ?? "").ToUpperInvariant();
        if (t.Contains("BIGINT")) return typeof(long);
        if (t.Contains("SMALLINT")) return typeof(short);
        if (t.Contains("TINYINT")) return typeof(byte);
        if (t == "INTEGER") return typeof(long);
        if (t.Contains("INT")) return typeof(int);
        if (t.Contains("BIT")) return typeof(bool);
        if (t.Contains("REAL")) return typeof(float);
        if (t.Contains("FLOAT") || t.Contains("DOUBLE")) return typeof(double);
        if (t.Contains("NUMERIC") || t.Contains("DECIMAL") || t.Contains("MONEY")) return typeof(decimal);
        if (t.Contains("DATE")) return typeof(DateTime);
        if (t.Contains("UNIQUEIDENTIFIER")) return typeof(Guid);
        if (t.Contains("CHAR") || t.Contains("TEXT")) return typeof(string);
        if (t.Contains("IMAGE") || t.Contains("BINARY") || t.Contains("BLOB") || t.Contains("ROWVERSION")) return typeof(byte[]);
        return null;
    }

    public override Type GetFieldType(int ordinal) => ClrType(r.GetDataTypeName(ordinal)) ?? r.GetFieldType(ordinal);

    public override object GetValue(int ordinal)
    {
        if (r.IsDBNull(ordinal)) return DBNull.Value;
        var t = GetFieldType(ordinal);
        if (t == typeof(DateTime))
        {
            var raw = r.GetValue(ordinal);
            if (raw is string s && !DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
                return DateTime.Parse(s, CultureInfo.CurrentCulture);
            return r.GetDateTime(ordinal);
        }
        if (t == typeof(Guid)) return r.GetGuid(ordinal);
        if (t == typeof(byte[])) return r.GetFieldValue<byte[]>(ordinal);
        if (t == typeof(bool)) return r.GetValue(ordinal) is string b ? bool.Parse(b) : r.GetInt64(ordinal) != 0;
        return Convert.ChangeType(r.GetValue(ordinal), t, CultureInfo.InvariantCulture);
    }

    public override int FieldCount => r.FieldCount;
    public override bool HasRows => r.HasRows;
    public override bool IsClosed => r.IsClosed;
    public override int RecordsAffected => r.RecordsAffected;
    public override int Depth => r.Depth;
    public override object this[int ordinal] => GetValue(ordinal);
    public override object this[string name] => GetValue(GetOrdinal(name));
    public override string GetName(int ordinal) => r.GetName(ordinal);
    public override int GetOrdinal(string name) => r.GetOrdinal(name);
    public override string GetDataTypeName(int ordinal) => r.GetDataTypeName(ordinal);
    public override bool IsDBNull(int ordinal) => r.IsDBNull(ordinal);
    public override bool Read() => r.Read();
    public override bool NextResult() => r.NextResult();
    public override IEnumerator GetEnumerator() => new DbEnumerator(this);
    public override bool GetBoolean(int ordinal) => (bool)GetValue(ordinal);
    public override byte GetByte(int ordinal) => Convert.ToByte(GetValue(ordinal));
    public override char GetChar(int ordinal) => Convert.ToChar(GetValue(ordinal));
    public override DateTime GetDateTime(int ordinal) => (DateTime)GetValue(ordinal);
    public override decimal GetDecimal(int ordinal) => Convert.ToDecimal(GetValue(ordinal));
    public override double GetDouble(int ordinal) => Convert.ToDouble(GetValue(ordinal));
    public override float GetFloat(int ordinal) => Convert.ToSingle(GetValue(ordinal));
    public override Guid GetGuid(int ordinal) => (Guid)GetValue(ordinal);
    public override short GetInt16(int ordinal) => Convert.ToInt16(GetValue(ordinal));
    public override int GetInt32(int ordinal) => Convert.ToInt32(GetValue(ordinal));
    public override long GetInt64(int ordinal) => Convert.ToInt64(GetValue(ordinal));
    public override string GetString(int ordinal) => Convert.ToString(GetValue(ordinal), CultureInfo.InvariantCulture)!;
    public override long GetBytes(int ordinal, long dataOffset, byte[]? buffer, int bufferOffset, int length) => r.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
    public override long GetChars(int ordinal, long dataOffset, char[]? buffer, int bufferOffset, int length) => r.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);

    public override int GetValues(object[] values)
    {
        var n = Math.Min(values.Length, FieldCount);
        for (var i = 0; i < n; i++) values[i] = GetValue(i);
        return n;
    }

    public override DataTable? GetSchemaTable()
    {
        var schema = r.GetSchemaTable();
        foreach (DataRow row in schema.Rows)
            row["DataType"] = GetFieldType((int)row["ColumnOrdinal"]);
        return schema;
    }

    public override void Close() { r.Close(); command.Dispose(); }

    protected override void Dispose(bool disposing)
    {
        if (disposing) { r.Dispose(); command.Dispose(); }
        base.Dispose(disposing);
    }
}
