/*
 * Phase orders: ABC is 0, ACB is 2 and the rest run 3 to 6, leaving 1 unassigned.
 */
namespace ObveDex.Model
{
    public enum PhaseRotation
    {
        ABC,
        ACB = 2,
        BAC,
        BCA,
        CAB,
        CBA
    }
}
