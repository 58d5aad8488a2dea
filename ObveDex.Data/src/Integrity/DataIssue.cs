/*
 * A bad value in an .sdf file's data. BrokenColumnName is "Table.Column" and KeyValue the row's
 * Table_Key; DefaultValue is the value the fix writes, given as an SQL literal (strings in single
 * quotes). Fix runs on an open connection to the file.
 */
using System.Data.SqlServerCe;

namespace ObveDex.Data.Integrity
{
    public abstract class DataIssue
    {
        public long KeyValue { get; set; }

        public string BrokenColumnName { get; set; }

        public string DefaultValue { get; set; }

        public string TableName => BrokenColumnName.Split('.')[0];

        public string ColumnName => BrokenColumnName.Split('.')[1];

        public abstract string IssueString { get; }

        public abstract string ResolutionString { get; }

        public abstract void Fix(SqlCeConnection connection);

        /// <summary>
        /// Sets the column of the row with this issue's key to DefaultValue.
        /// </summary>
        protected void SetColumn(SqlCeConnection connection, string column, string literal)
        {
            using SqlCeCommand command = new($"UPDATE [{TableName}] SET [{column}] = @value WHERE [{TableName}_Key] = @key", connection);
            command.Parameters.AddWithValue("@value", FromLiteral(literal));
            command.Parameters.AddWithValue("@key", KeyValue);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// 'text' gives the text, a number gives the number, anything else the text as written.
        /// </summary>
        private static object FromLiteral(string literal)
        {
            if (literal is null)
            {
                return System.DBNull.Value;
            }
            if (literal.Length >= 2 && literal.StartsWith("'") && literal.EndsWith("'"))
            {
                return literal.Substring(1, literal.Length - 2);
            }
            if (long.TryParse(literal, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out var l))
            {
                return l;
            }
            if (double.TryParse(literal, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var d))
            {
                return d;
            }
            return literal;
        }
    }

    /// <summary>
    /// A value that is null where one is needed; the fix writes DefaultValue.
    /// </summary>
    public class MissingDataIssue : DataIssue
    {
        public override string IssueString => $"{BrokenColumnName} is missing at key {KeyValue}.";

        public override string ResolutionString => $"{BrokenColumnName} at key {KeyValue} was set to {DefaultValue}.";

        public override void Fix(SqlCeConnection connection) => SetColumn(connection, ColumnName, DefaultValue);
    }

    /// <summary>
    /// A value outside what is valid; the fix writes DefaultValue.
    /// </summary>
    public class InvalidDataIssue : DataIssue
    {
        public string WrongValueString { get; set; }

        public string ValidValueInfoString { get; set; }

        public override string IssueString => $"{BrokenColumnName} at key {KeyValue} holds {WrongValueString}. {ValidValueInfoString}";

        public override string ResolutionString => $"{BrokenColumnName} at key {KeyValue} was changed from {WrongValueString} to {DefaultValue}.";

        public override void Fix(SqlCeConnection connection) => SetColumn(connection, ColumnName, DefaultValue);
    }

    /// <summary>
    /// A row that should not be there; the fix deletes it.
    /// </summary>
    public class DeletedDataIssue : DataIssue
    {
        public override string IssueString => $"The {TableName} row with key {KeyValue} is left without its link {BrokenColumnName}.";

        public override string ResolutionString => $"The {TableName} row with key {KeyValue} was deleted.";

        public override void Fix(SqlCeConnection connection)
        {
            using SqlCeCommand command = new($"DELETE FROM [{TableName}] WHERE [{TableName}_Key] = @key", connection);
            command.Parameters.AddWithValue("@key", KeyValue);
            command.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// A link to a row that does not exist; the fix clears the link to 0.
    /// </summary>
    public class BrokenLinkDataIssue : DataIssue
    {
        public long BrokenKey { get; set; }

        public ComponentLinkInfo LinkInfo { get; set; }

        public override string IssueString => $"{BrokenColumnName} at key {KeyValue} points at {LinkInfo.RemoteKey} {BrokenKey}, which does not exist.";

        public override string ResolutionString => $"{BrokenColumnName} at key {KeyValue} was cleared from {BrokenKey} to 0.";

        public override void Fix(SqlCeConnection connection) => SetColumn(connection, LinkInfo.LocalKey, "0");
    }

    /// <summary>
    /// An issue fixed by a statement of its own.
    /// </summary>
    public class CustomSQLIssue : DataIssue
    {
        private readonly string sql;

        public CustomSQLIssue(string sql)
        {
            this.sql = sql;
        }

        public string issueString { get; set; }

        public override string IssueString => issueString;

        public override string ResolutionString => $"{BrokenColumnName} at key {KeyValue} was fixed by: {sql}";

        public override void Fix(SqlCeConnection connection)
        {
            using SqlCeCommand command = new(sql, connection);
            command.ExecuteNonQuery();
        }
    }
}
