/* Phase1..Phase3: the names callers in 001, 015, 016, 017 and 018 use for the phases A, B and C of
   PhaseIndex and PhaseSet. Static extension members rather than enum aliases, so Enum.GetValues and
   ToString still give each phase once, by its declared name. */
namespace ObveDex.Model
{
    public static class PhaseNumberNames
    {
        extension(PhaseIndex)
        {
            public static PhaseIndex Phase1 => PhaseIndex.A;
            public static PhaseIndex Phase2 => PhaseIndex.B;
            public static PhaseIndex Phase3 => PhaseIndex.C;
        }
    }

    public static class PhaseSetNumberNames
    {
        extension(PhaseSet)
        {
            public static PhaseSet Phase1 => PhaseSet.A;
            public static PhaseSet Phase2 => PhaseSet.B;
            public static PhaseSet Phase3 => PhaseSet.C;
        }
    }
}
