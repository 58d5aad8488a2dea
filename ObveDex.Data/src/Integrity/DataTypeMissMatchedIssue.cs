/*
 * Describes a column stored with the wrong type and supplies issue and resolution texts; Fix
 * changes that column to the expected type over a SQL Server Compact connection.
 */
using System.Data.SqlServerCe;

namespace ObveDex.Data.Integrity
{
    public class DataTypeMissMatchedIssue : SchemaIssue
    {
        public DataTypeMissMatchedIssue(ColumnInfo info, ColumnInfo ideal)
        {
            ColumnInfo = info;
            IdealColumnInfo = ideal;
        }

        public ColumnInfo ColumnInfo { get; set; }
        public ColumnInfo IdealColumnInfo { get; set; }

        /// <summary>
        /// The constructor does not set this, so assign it before reading IssueString or calling
        /// Fix.
        /// </summary>
        public string TableName { get; set; }

        public override string IssueString => $"The Data Column {TableName}.{ColumnInfo.ColumnName}" +
                                              $" was found as type {ColumnInfo.ColumnType} but needs to be" +
                                              $" {IdealColumnInfo.ColumnType}";

        public override string ResolutionString => $"The Column {ColumnInfo.ColumnName} type was changed" +
                                                   $" from {ColumnInfo.ColumnType} to {IdealColumnInfo.ColumnType}.";

        public override void Fix(SqlCeConnection connection)
        {
            var colm = ColumnInfo.ColumnName;
            var table = TableName;

            using SqlCeCommand command = new($"ALTER TABLE {table} ALTER COLUMN {colm} {IdealColumnInfo.ColumnType}; ", connection);
            command.ExecuteNonQuery();
        }
    }
}
