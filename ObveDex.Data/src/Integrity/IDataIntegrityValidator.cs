/*
 * Contract for checking a data file's integrity and repairing the issues it reports.
 */
using System.Collections.Generic;
using System.IO;

namespace ObveDex.Data.Integrity
{
    public interface IDataIntegrityValidator
    {
        DataIntegrityData Validate(FileInfo toValidate);
        /// <summary>
        /// Unlike FixIssueRange, this repair takes no file.
        /// </summary>
        void FixIssue(DataIssue toFix);
        void FixIssueRange(IEnumerable<DataIssue> toFix, FileInfo toValidate);
    }
}
