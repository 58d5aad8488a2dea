/*
 * The results of the integrity checks: links (local column to the key column it refers to), the
 * broken ones found, and the data and schema findings with the overall integrity level.
 */
using System.Collections.Generic;

namespace ObveDex.Data.Integrity
{
    public class ComponentLinkInfo
    {
        public string LocalKey { get; set; }

        public string RemoteKey { get; set; }
    }

    public class BrokenLinkInfo
    {
        public long Key { get; set; }

        public string ValueName { get; set; }
    }

    public class DataIntegrityData
    {
        public List<DataIssue> DataIssues { get; } = new();

        public List<BrokenLinkInfo> BrokenLinks { get; } = new();

        public IntegrityLevel IntegrityLevel { get; set; } = IntegrityLevel.Good;
    }

    public class SchemaIntegrityData
    {
        public bool HasAllTables { get; set; } = true;

        public bool HasAllColumns { get; set; } = true;

        public IntegrityLevel IntegrityLevel { get; set; } = IntegrityLevel.Good;

        public List<string> MissingTables { get; } = new();

        public Dictionary<string, List<ColumnInfo>> MissingColumns { get; } = new();

        public Dictionary<string, List<ColumnInfo>> MissMatchedTypeColumns { get; } = new();

        public List<SchemaIssue> SchemaIssues { get; } = new();
    }
}
