/*
 * Declares an empty class with no members or behavior.
 */
namespace ObveDex.Data.Legacy
{
    public class MasterTestRecordRow
    {
    }
}
