/*
 * Byte codes for a measured phase or phase pair: the high nibble names the first phase and the low
 * nibble the second, with 1 meaning neutral.
 */
namespace ObveDex.Model
{
    public enum MeteredPhase : byte
    {
        None = 0,
        A = 0xA0,
        B = 0xB0,
        C = 0xC0,
        AN = 0xA1,
        BN = 0xB1,
        CN = 0xC1,
        AB = 0xAB,
        AC = 0xAC,
        BA = 0xBA,
        BC = 0xBC,
        CA = 0xCA,
        CB = 0xCB
    }
}
