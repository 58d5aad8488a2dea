/*
 * A three-step integrity rating whose underlying values run 0, 1 and 2, from Good to Bad.
 */
namespace ObveDex.Data.Integrity
{
    public enum IntegrityLevel
    {
        Good,
        Fair,
        Bad
    }
}
