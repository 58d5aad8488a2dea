/* A_Phase..C_Phase (CT ratio report) and P1..P3 (PT ratio report): the names these report builders
   use for the phases A, B and C of PhaseIndex, as static extension members like 022's Phase1..Phase3. */
using ObveDex.Model;

namespace Tordenia.FastReport.ReportData
{
    public static class PhaseIndexNames
    {
        extension(PhaseIndex)
        {
            public static PhaseIndex A_Phase => PhaseIndex.A;
            public static PhaseIndex B_Phase => PhaseIndex.B;
            public static PhaseIndex C_Phase => PhaseIndex.C;
            public static PhaseIndex P1 => PhaseIndex.A;
            public static PhaseIndex P2 => PhaseIndex.B;
            public static PhaseIndex P3 => PhaseIndex.C;
        }
    }
}
