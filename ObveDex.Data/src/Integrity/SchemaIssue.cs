/*
 * A difference between an .sdf file's schema and the ideal schema: what was found, what the fix
 * does, and the fix itself, run on an open connection to the file.
 */
using System.Data.SqlServerCe;

namespace ObveDex.Data.Integrity
{
    public abstract class SchemaIssue
    {
        public abstract string IssueString { get; }

        public abstract string ResolutionString { get; }

        public abstract void Fix(SqlCeConnection connection);
    }
}
