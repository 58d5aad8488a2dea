/*
 * Metering standards family: ANSI or IEC.
 */
namespace ObveDex.Model
{
    public enum StandardsBody
    {
        ANSI,
        IEC
    }
}
