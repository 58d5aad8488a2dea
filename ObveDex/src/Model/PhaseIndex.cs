/*
 * Zero-based phase positions A, B and C, stored as a byte.
 */
namespace ObveDex.Model
{
    public enum PhaseIndex : byte
    {
        A = 0,
        B = 1,
        C = 2
    }
}
