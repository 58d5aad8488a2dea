/*
 * Holds one merge record: a removed entry's name and ID, and the ID it was merged into.
 */
using System.ComponentModel.DataAnnotations;

namespace ObveDex.Data.Entities.Database;

public class SiteMergeInfo
{
    [Required]
    public long ID { get; set; }

    public string? RemovedNamed { get; set; }

    public long RemovedID { get; set; }

    public long MergedID { get; set; }
}
