/*
 * Builds PT ratio report data for one test group of a master test record. Header fields come from
 * the record, and the registration percent is fixed at 0. The record's PT ratio tests are then
 * filtered to the group, and the first test for each of P1, P2 and P3 goes into a phase set, or
 * null when that phase has no test. Transformer data is built for a phase only when the site
 * version has a potential transformer on it. Phase data falls back to an empty instance when the
 * phase has no test.
 */
using System.Linq;
using Tordenia.FastReport.ReportData.DataContainers;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.TransformerTests;
using ObveDex.Extensions;
using ObveDex.Model;

namespace Tordenia.FastReport.ReportData
{
    public class PTRatio_ReportData : Base_ReportData
    {
        public SiteData SiteData { get; set; }
        public PTRatio_PhaseData A_Phase { get; set; } = new PTRatio_PhaseData();
        public PTRatio_PhaseData B_Phase { get; set; } = new PTRatio_PhaseData();
        public PTRatio_PhaseData C_Phase { get; set; } = new PTRatio_PhaseData();
        public TransformerData Transformer_A { get; set; }
        public TransformerData Transformer_B { get; set; }
        public TransformerData Transformer_C { get; set; }

        public byte[] RatioErrorGraph { get; set; }
        public PTRatio_ReportData(MasterTestRecord toCreateFrom,long? testGroupID)
        {
            Comment = toCreateFrom.Comment;
            TestDate = toCreateFrom.Created.ToString(DATE_TIME_FORMAT);
            Tech1 = toCreateFrom.Technician1;
            Tech2 = toCreateFrom.Technician2;
            PercentRegistration = 0;
            SystemID = toCreateFrom.AnalyzerSerial;
            SiteData = new SiteData(toCreateFrom.SiteVersion);

            // This query is never materialised, so each Any and First call below runs the filter
            // again over PtRatioTests.
            var group = toCreateFrom.PtRatioTests.Where(c => c.TestGroupId == testGroupID);

            var phaseSet = new PhaseValueSet<PtRatioTestMaster>
            {
                Phase1 = group.Any(c => c.Phase == PhaseIndex.P1) ? group.First(c => c.Phase ==PhaseIndex.P1) : null,
                Phase2 = group.Any(c => c.Phase == PhaseIndex.P2) ? group.First(c => c.Phase == PhaseIndex.P2) : null,
                Phase3 = group.Any(c => c.Phase == PhaseIndex.P3) ? group.First(c => c.Phase == PhaseIndex.P3) : null
            };

            if(toCreateFrom.SiteVersion.PotentialTransformers[PhaseIndex.P1] != null)
            {
                // When the site has a transformer on a phase but the group has no test for it, the
                // phase test passed here is null.
                Transformer_A =  new TransformerData(phaseSet[PhaseIndex.P1], PhaseIndex.P1);
            }

            if (toCreateFrom.SiteVersion.PotentialTransformers[PhaseIndex.P2] != null)
            {
                Transformer_B = new TransformerData(phaseSet[PhaseIndex.P2], PhaseIndex.P2);
            }

            if (toCreateFrom.SiteVersion.PotentialTransformers[PhaseIndex.P3] != null)
            {
                Transformer_C = new TransformerData(phaseSet[PhaseIndex.P3], PhaseIndex.P3);
            }

            // This replaces the instance set by the property initializer. A phase with no test
            // gets a new empty instance again, so A_Phase, B_Phase and C_Phase are never null
            // after construction.
            A_Phase = phaseSet[PhaseIndex.P1] != null ? new PTRatio_PhaseData(phaseSet[PhaseIndex.P1], PhaseIndex.P1) : new PTRatio_PhaseData();
            B_Phase = phaseSet[PhaseIndex.P2] != null ? new PTRatio_PhaseData(phaseSet[PhaseIndex.P2], PhaseIndex.P2) : new PTRatio_PhaseData();
            C_Phase = phaseSet[PhaseIndex.P3] != null ? new PTRatio_PhaseData(phaseSet[PhaseIndex.P3], PhaseIndex.P3) : new PTRatio_PhaseData();
        }
    }
}
