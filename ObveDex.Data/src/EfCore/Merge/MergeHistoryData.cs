/*
 * Records one merge attempt: the target server and its credentials, whether the merge succeeded
 * and when it ran. ID defaults to -1 and ServerName to "Default" until set. The two-argument
 * constructor stamps LastMerge with the local current time.
 */
namespace ObveDex.Data.EfCore.Merge;

public class MergeHistoryData
{
    public bool Success { get; set; }
    public DateTime LastMerge { get; set; }
    public string DatabaseName { get; set; }
    public string ServerAddress { get; set; }
    public string ServerUsername { get; set; }
    public string ServerPassword { get; set; }
    public bool WindowsAuth { get; set; }

    public long ID { get; set; } = -1;
    public string ServerName { get; set; } = "Default";

    /// <summary>
    /// Uses the current culture's default date and time format.
    /// </summary>
    public string LastMergeString => LastMerge.ToString();

    public MergeHistoryData(string _name, bool _success, DateTime _lastMerge)
    {
        ServerName = _name;
        Success = _success;
        LastMerge = _lastMerge;
    }

    public MergeHistoryData(string _name, bool _succes) : this(_name, _succes, DateTime.Now)
    {

    }

    public MergeHistoryData()
    {

    }
}
