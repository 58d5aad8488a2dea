/*
 * Six on/off flags, one per voltage and current phase.
 */
namespace ObveDex.Model
{
    public class PhaseEnabledArray : ThreePhaseArray<bool>
    {
    }
}
