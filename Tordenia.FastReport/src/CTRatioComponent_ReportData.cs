/*
 * Builds the data a CT ratio report prints from a stored test record: header fields, optional
 * transformer details, ratio test results for phases A, B and C, and two chart images. The main
 * constructor keeps only the tests of one test group and takes the first test found for each
 * phase. It then fills each phase's detail rows and works out each row's secondary voltage change
 * from the row before it. Last, it renders the charts. GetSecondaryChangeValue and CreateGraph
 * read the phase details, so they only give results once the phases are filled; the component
 * constructors fill phase A alone and draw no charts.
 */
using OxyPlot;
using Tordenia.Drawing.Graphs;
using Tordenia.FastReport.ReportData.DataContainers;
using System;
using System.Collections.Generic;
using System.Linq;
using ObveDex.Data.Common;
using ObveDex.Data.Entities.Componants;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.TransformerTests;
using ObveDex.Model;

namespace Tordenia.FastReport.ReportData
{
    public class CTRatioComponent_ReportData : Base_ReportData
    {
        public TransformerData Transformer_A { get; set; }
        public TransformerData Transformer_B { get; set; }
        public TransformerData Transformer_C { get; set; }
        /// <summary>
        /// The phases start as empty phase data, so the detail loops and charts always have rows to
        /// read, even on the component path where B and C are never assigned.
        /// </summary>
        public CTRatio_PhaseData A_Phase { get; set; } = new CTRatio_PhaseData();
        public CTRatio_PhaseData B_Phase { get; set; } = new CTRatio_PhaseData();
        public CTRatio_PhaseData C_Phase { get; set; } = new CTRatio_PhaseData();
        /// <summary>
        /// Chart images as bytes; CreateGraph writes both, and the main constructor may replace
        /// PercentErrorGraph with one passed in.
        /// </summary>
        public byte[] PercentErrorGraph { get; set; }
        public byte[] SecondaryDeltaGraph { get; set; }
        public CTRatioComponent_ReportData(MasterTestRecord toCreateFrom,long? testGroupID,byte[] percent_error_graph=null)
        {
            Comment = toCreateFrom.Comment;
            TestDate = toCreateFrom.Created.ToString(DATE_TIME_FORMAT);
            Tech1 = toCreateFrom.Technician1;
            Tech2 = toCreateFrom.Technician2;
            PercentRegistration = 0.0D;
            SystemID = toCreateFrom.AnalyzerSerial;
            this.SiteData = new SiteData(toCreateFrom.SiteVersion);
            // Only tests in the requested test group are used; the query is deferred and is
            // enumerated again by each Any and First below.
            var source = (from c in toCreateFrom.CtRatioTests
                          where c.TestGroupId == testGroupID
                          select c);
            // Each phase gets the first test in the group with that phase, or null if there is
            // none; any further tests for the same phase are ignored.
            var phaseDataMapping = new PhaseValueSet<CtRatioTestMaster> { Phase1 = (source.Any(c => c.Phase == PhaseIndex.Phase1)) ? (source.First(c => c.Phase == PhaseIndex.Phase1)) : null, Phase2 = (source.Any(c => c.Phase == PhaseIndex.Phase2)) ? (source.First(c => c.Phase == PhaseIndex.Phase2)) : null, Phase3 = (source.Any(c => c.Phase == PhaseIndex.Phase3)) ? (source.First(c => c.Phase == PhaseIndex.Phase3)) : null };
            // Transformer details are made only for phases where the site has a current
            // transformer; otherwise the property stays null, whether or not a test exists for
            // that phase.
            if (toCreateFrom.SiteVersion.CurrentTransformers[PhaseIndex.Phase1] != null)
            {
                Transformer_A = new TransformerData(phaseDataMapping[PhaseIndex.Phase1], PhaseIndex.Phase1);
            }
            if (toCreateFrom.SiteVersion.CurrentTransformers[PhaseIndex.Phase2] != null)
            {
                Transformer_B = new TransformerData(phaseDataMapping[PhaseIndex.Phase2], PhaseIndex.Phase2);
            }
            if (toCreateFrom.SiteVersion.CurrentTransformers[PhaseIndex.Phase3] != null)
            {
                Transformer_C = new TransformerData(phaseDataMapping[PhaseIndex.Phase3], PhaseIndex.Phase3);
            }
            // A phase without a test gets empty phase data rather than null, so the loops below
            // simply run zero times for it.
            A_Phase = (phaseDataMapping[PhaseIndex.Phase1]!=null) ? new CTRatio_PhaseData(phaseDataMapping[PhaseIndex.Phase1], PhaseIndex.Phase1) : new CTRatio_PhaseData();
            B_Phase = (phaseDataMapping[PhaseIndex.Phase2] != null) ? new CTRatio_PhaseData(phaseDataMapping[PhaseIndex.Phase2], PhaseIndex.Phase2) : new CTRatio_PhaseData();
            C_Phase = (phaseDataMapping[PhaseIndex.Phase3] != null) ? new CTRatio_PhaseData(phaseDataMapping[PhaseIndex.Phase3], PhaseIndex.Phase3) : new CTRatio_PhaseData();

            // Each row takes the delta whose burden exactly equals its own burden, and the first
            // match wins if burdens repeat. The first row never has a delta, so it gets 0 and
            // shows "0.000".
            var sec_change = GetSecondaryChangeValue();
            foreach (var detail in A_Phase.Details)
            {
                detail.Actual_SecondaryDelta = (sec_change.Phase1.Any(c => { return c.Item1 == detail.Actual_Burden; })) ? sec_change.Phase1.First(c => { return c.Item1 == detail.Actual_Burden; }).Item2 : 0;
                detail.SecondaryChange = $"{detail.Actual_SecondaryDelta:F3}";
            }
            foreach (var detail in B_Phase.Details)
            {
                detail.Actual_SecondaryDelta = (sec_change.Phase2.Any(c => { return c.Item1 == detail.Actual_Burden; })) ? sec_change.Phase2.First(c => { return c.Item1 == detail.Actual_Burden; }).Item2 : 0;
                detail.SecondaryChange = $"{detail.Actual_SecondaryDelta:F3}";
            }
            foreach (var detail in C_Phase.Details)
            {
                detail.Actual_SecondaryDelta = (sec_change.Phase3.Any(c => { return c.Item1 == detail.Actual_Burden; })) ? sec_change.Phase3.First(c => { return c.Item1 == detail.Actual_Burden; }).Item2 : 0;
                detail.SecondaryChange = $"{detail.Actual_SecondaryDelta:F3}";
            }
            // CreateGraph always overwrites PercentErrorGraph with a generated chart, so a graph
            // passed in is restored after it; with null the generated chart is kept.
            this.PercentErrorGraph = percent_error_graph;
            this.CreateGraph();
            if (percent_error_graph != null)
            {
                this.PercentErrorGraph = percent_error_graph;
            }

        }
        /// <summary>
        /// First() throws if there are no component tests. If the first test is not a
        /// PrmCTComponetTest, the cast gives null and phase A stays empty. The nameplate ratio
        /// comes from the component's latest version.
        /// </summary>
        public CTRatioComponent_ReportData(PrmComponentMasterTestRecord mtr):this(mtr.ComponentTests.First() as PrmCTComponetTest, mtr.CTComponenet.LatestVersion.NameplateRatio)
        {
        }
        /// <summary>
        /// Only A_Phase is set here; B and C keep their empty initial data, the transformers stay
        /// null and no charts are drawn.
        /// </summary>
        public CTRatioComponent_ReportData(PrmCTComponetTest test,double npr)
        {
            A_Phase = (test != null) ? new CTRatio_PhaseData(test, npr) : new CTRatio_PhaseData();
        }
        /// <summary>
        /// Pairs each row's burden with the change in secondary voltage from the previous row. For
        /// example, burdens 0.5, 1.0 and 2.0 with voltages 1.0, 1.2 and 1.7 give (1.0, 0.2) and
        /// (2.0, 0.5).
        /// </summary>
        private PhaseValueMapping<IEnumerable<Tuple<double, double>>> GetSecondaryChangeValue()
        {
            var phase1Result = new List<Tuple<double, double>>();
            var phase2Result = new List<Tuple<double, double>>();
            var phase3Result = new List<Tuple<double, double>>();
            var result = new MutablePhaseValueMapping<IEnumerable<Tuple<double, double>>>();
            // The loop starts at 1 because each entry compares a row with the one before it; a
            // phase with fewer than two rows gives an empty list.
            for (int i = 1; i < A_Phase.Details.Count; i++)
            {
                var value = new Tuple<double, double>(A_Phase.Details[i].Actual_Burden, A_Phase.Details[i].Actual_SecondaryVoltage - A_Phase.Details[i - 1].Actual_SecondaryVoltage);
                phase1Result.Add(value);
            };
            result.Phase1 = phase1Result;
            phase2Result = new List<Tuple<double, double>>();
            for (int i = 1; i < B_Phase.Details.Count; i++)
            {
                var value = new Tuple<double, double>(B_Phase.Details[i].Actual_Burden, B_Phase.Details[i].Actual_SecondaryVoltage - B_Phase.Details[i - 1].Actual_SecondaryVoltage);
                phase2Result.Add(value);
            }
            result.Phase2 = phase2Result;
            phase3Result = new List<Tuple<double, double>>();
            for (int i = 1; i < C_Phase.Details.Count; i++)
            {
                var value = new Tuple<double, double>(C_Phase.Details[i].Actual_Burden, C_Phase.Details[i].Actual_SecondaryVoltage - C_Phase.Details[i - 1].Actual_SecondaryVoltage);
                phase3Result.Add(value);
            }
            result.Phase3 = phase3Result;
            phase1Result = new List<Tuple<double, double>>();
            return result;
        }
        public void CreateGraph()
        {
            // Plots each row's Actual_PhaseError_Percent against its burden, with one series per
            // phase coloured red, yellow and blue for A, B and C.
            var ratioErrorChart = new TrendGraph("Ratio Error / Burden", "Ratio Error", "0.00Ω", "0.00%", 768, 432);
            ratioErrorChart.AddSeries(A_Phase.Details.Select(c => { return new Tuple<double, double>((c.Actual_Burden),c.Actual_PhaseError_Percent); }), "A", OxyColors.Red);
            ratioErrorChart.AddSeries(B_Phase.Details.Select(c => { return new Tuple<double, double>((c.Actual_Burden), c.Actual_PhaseError_Percent); }), "B", OxyColors.Yellow);
            ratioErrorChart.AddSeries(C_Phase.Details.Select(c => { return new Tuple<double, double>((c.Actual_Burden), c.Actual_PhaseError_Percent); }), "C", OxyColors.Blue);
            this.PercentErrorGraph = ratioErrorChart.Print();
            var secondaryDeltaChart = new TrendGraph("Secondary Delta / Burden", "Secondary Delta", "0.00Ω", "F2", 768, 432);
            // The deltas are computed again here rather than read from Actual_SecondaryDelta, so
            // the first row of each phase has no point on this chart.
            var secondaryValues = GetSecondaryChangeValue();
            secondaryDeltaChart.AddSeries(secondaryValues.Phase1, "A", OxyColors.Red);
            secondaryDeltaChart.AddSeries(secondaryValues.Phase2, "B", OxyColors.Yellow);
            secondaryDeltaChart.AddSeries(secondaryValues.Phase3, "C", OxyColors.Blue);
            this.SecondaryDeltaGraph = secondaryDeltaChart.Print();
        }
    }
}
