/*
 * Declares merge, partial merge by table list, and sync operations between databases given as
 * connection strings.
 */
using System.Collections.Generic;

namespace ObveDex.Data.EfCore.Merge;
public interface IDatabaseMerger
{
    void Merge(string sourceConString, string destConString);
    void PartialMerge(string sourceConString, string destConString, List<string> tables);
    void Sync(string local, string remote);
}
