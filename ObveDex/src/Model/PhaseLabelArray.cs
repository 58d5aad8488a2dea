/*
 * Six text labels, one per voltage and current phase.
 */
namespace ObveDex.Model
{
    public class PhaseLabelArray : ThreePhaseArray<string>
    {
    }
}
