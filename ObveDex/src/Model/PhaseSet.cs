/*
 * Phase flag bits that combine with bitwise OR; N is 0x10, and All equals ABC (7), so it leaves
 * out neutral.
 */
namespace ObveDex.Model
{
    // ReSharper disable once InconsistentNaming
    [System.Flags]
    public enum PhaseSet : byte
    {
        None = 0,
        A = 0x01,
        B = 0x02,
        C = 0x04,
        N = 0x10,
        AB = A + B,
        AC = A + C,
        BC = B + C,
        ABC = A + B + C,
        All = ABC
    }
}
