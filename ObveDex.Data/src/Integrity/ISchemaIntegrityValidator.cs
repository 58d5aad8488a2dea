/*
 * Contract for checking a file's schema and repairing the reported schema issues one at a time or
 * as a group.
 */
using System.Collections.Generic;
using System.IO;

namespace ObveDex.Data.Integrity
{
    public interface ISchemaIntegrityValidator
    {
        SchemaIntegrityData Validate(FileInfo toValidate);
        void FixIssue(SchemaIssue toFix, FileInfo toValidate);
        void FixIssueRange(IEnumerable<SchemaIssue> toFix, FileInfo toValidate);
    }
}
