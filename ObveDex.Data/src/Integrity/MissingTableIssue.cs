/*
 * Describes a table that is absent from the database and supplies issue and resolution texts; Fix
 * builds and runs a CREATE TABLE statement from the expected column list over a SQL Server Compact
 * connection.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;

namespace ObveDex.Data.Integrity
{
    public class MissingTableIssue : SchemaIssue
    {
        public string MissingTable { get; set; } = "[DEFAULT]";

        public MissingTableIssue(string tableMissing)
        {
            MissingTable = tableMissing;
        }

        public override string IssueString => $" The Table {MissingTable} is missing from the database.";

        /// <summary>
        /// Assign this before Fix, which iterates over it.
        /// </summary>
        public List<ColumnInfo> MissingTableSchema { get; set; }

        public override string ResolutionString => $"The Table {MissingTable} was added to the database.";

        public override void Fix(SqlCeConnection connection)
        {
            string tableSchema = $"CREATE TABLE {MissingTable} ( ";
            int count = 0;
            foreach(var info in MissingTableSchema)
            {
                var name = info.ColumnName;
                // Every column except the last gets a trailing comma, so Id int and Name
                // nvarchar(50) give "CREATE TABLE T ( Id int, Name nvarchar(50) );".
                if (count < MissingTableSchema.Count() - 1)
                {
                    tableSchema += info.ColumnName + " " + info.ColumnType + ", ";

                }
                else
                {
                    tableSchema += info.ColumnName + " " + info.ColumnType + " ";
                }
                count++;
            }

            tableSchema += ");";

            using SqlCeCommand command = new SqlCeCommand(tableSchema, connection);
            command.ExecuteNonQuery();
        }
    }
}
