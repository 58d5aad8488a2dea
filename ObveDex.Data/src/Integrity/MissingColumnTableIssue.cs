/*
 * Describes a column that is absent from a table and supplies issue and resolution texts; Fix adds
 * that column with its expected type over a SQL Server Compact connection.
 */
using System.Data.SqlServerCe;

namespace ObveDex.Data.Integrity
{
    public class MissingColumnTableIssue : SchemaIssue
    {
        public MissingColumnTableIssue(ColumnInfo missingColumnInfo)
        {
            MissingColumnInfo = missingColumnInfo;
        }

        public override string IssueString => $"The Column {MissingColumnInfo.ColumnName} was missing from the table {TableName}.";

        /// <summary>
        /// The constructor does not set this, so assign it before the texts are read or Fix runs.
        /// </summary>
        public string TableName { get; set; }

        public ColumnInfo MissingColumnInfo { get; set; }

        public override string ResolutionString => $"The Column {MissingColumnInfo.ColumnName} was added to the table {TableName}";

        public override void Fix(SqlCeConnection connection)
        {
            var colm = MissingColumnInfo.ColumnName;
            var table = TableName;

            using SqlCeCommand command = new($"ALTER TABLE {table} ADD {colm} {MissingColumnInfo.ColumnType}; ", connection);
            command.ExecuteNonQuery();

        }
    }
}
