/*
 * Stand-in for FastReport's data dictionary items (see Report.cs): a named source that Prepare lays
 * out when it is enabled and has data.
 */
using System.Collections;

namespace FastReport.Data;

public class DataComponentBase
{
    public string Name { get; set; }

    public bool Enabled { get; set; }
}

public class DataSourceBase : DataComponentBase
{
    internal IEnumerable Data { get; set; }

    internal int MaxNestingLevel { get; set; }
}
