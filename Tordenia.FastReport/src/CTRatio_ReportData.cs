/*
 * Builds report data for a current transformer ratio test: header fields, site data, per-phase
 * transformer data and per-phase result rows, plus two charts stored as byte arrays. The main
 * constructor picks the A, B and C phase tests for one test group and builds phase data for each.
 * It then computes the secondary voltage change between consecutive burden rows with
 * GetSecondaryChangeValue and writes it into each row before CreateGraph draws both charts. Both
 * graph methods read the A_Phase, B_Phase and C_Phase properties, so phase data must be set before
 * either runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Tordenia.Drawing.Graphs;
using Tordenia.FastReport.ReportData.DataContainers;
using ObveDex.Data.Common;
using ObveDex.Data.Entities.Componants;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.TransformerTests;
using ObveDex.Model;

namespace Tordenia.FastReport.ReportData
{
    public class CTRatio_ReportData : Base_ReportData
    {
        public CTRatio_ReportData(MasterTestRecord toCreateFrom, long? testGroupID, byte[] percent_error_graph = null) : base()
        {
            Comment = toCreateFrom.Comment;
            TestDate = toCreateFrom.Created.ToString(DATE_TIME_FORMAT);
            Tech1 = toCreateFrom.Technician1;
            Tech2 = toCreateFrom.Technician2;
            PercentRegistration = 0;
            SystemID = toCreateFrom.AnalyzerSerial;

            SiteData = new SiteData(toCreateFrom.SiteVersion);

            // Only tests in the requested group are kept. For each phase the first matching test
            // is used, any later test for that phase is ignored, and a phase with no test gets
            // null.
            var breaker = toCreateFrom.CtRatioTests.Where(c => c.TestGroupId == testGroupID);
            var toProcess = new PhaseValueSet<CtRatioTestMaster>()
            {
                Phase1 = breaker.Any(c => c.Phase == PhaseIndex.A_Phase) ? breaker.First(c => c.Phase == PhaseIndex.A_Phase) : null,
                Phase2 = breaker.Any(c => c.Phase == PhaseIndex.B_Phase) ? breaker.First(c => c.Phase == PhaseIndex.B_Phase) : null,
                Phase3 = breaker.Any(c => c.Phase == PhaseIndex.C_Phase) ? breaker.First(c => c.Phase == PhaseIndex.C_Phase) : null

            };
            // Transformer data follows the site's current transformers, not the tests found, so
            // the phase record passed in here may be null.
            if (toCreateFrom.SiteVersion.CurrentTransformers[PhaseIndex.A_Phase] != null)
            {
                Transformer_A = new TransformerData(toProcess[PhaseIndex.A_Phase], PhaseIndex.A_Phase);
            }
            if (toCreateFrom.SiteVersion.CurrentTransformers[PhaseIndex.B_Phase] != null)
            {
                Transformer_B = new TransformerData(toProcess[PhaseIndex.B_Phase], PhaseIndex.B_Phase);
            }
            if (toCreateFrom.SiteVersion.CurrentTransformers[PhaseIndex.C_Phase] != null)
            {
                Transformer_C = new TransformerData(toProcess[PhaseIndex.C_Phase], PhaseIndex.C_Phase);
            }
            // A phase without a test gets a default CTRatio_PhaseData rather than null, so the
            // detail loops below and CreateGraph still have an object to read.
            A_Phase = toProcess[PhaseIndex.A_Phase] != null ? new CTRatio_PhaseData(toProcess[PhaseIndex.A_Phase], PhaseIndex.A_Phase) : new CTRatio_PhaseData();
            B_Phase = toProcess[PhaseIndex.B_Phase] != null ? new CTRatio_PhaseData(toProcess[PhaseIndex.B_Phase], PhaseIndex.B_Phase) : new CTRatio_PhaseData();
            C_Phase = toProcess[PhaseIndex.C_Phase] != null ? new CTRatio_PhaseData(toProcess[PhaseIndex.C_Phase], PhaseIndex.C_Phase) : new CTRatio_PhaseData();

            // Each pair holds a row's burden and its secondary voltage minus the previous row's.
            // For example, burdens 0.1, 0.2 and 0.5 with voltages 1.0, 1.3 and 2.0 give (0.2, 0.3)
            // and (0.5, 0.7).
            var secondaryDeltas = GetSecondaryChangeValue();
            foreach (var detail in A_Phase.Details)
            {
                // Rows are matched by exact burden equality, so when burdens repeat the first pair
                // wins. The first row never has a pair and so gets 0.
                detail.Actual_SecondaryDelta = secondaryDeltas.Phase1.Any(c => c.Item1 == detail.Actual_Burden) ?
                                secondaryDeltas.Phase1.First(c => c.Item1 == detail.Actual_Burden).Item2 : 0;
                // The text form keeps three decimals, so a delta of 0.3 is shown as "0.300".
                detail.SecondaryChange = string.Format("{0:F3}", detail.Actual_SecondaryDelta);
            }
            foreach (var detail in B_Phase.Details)
            {
                detail.Actual_SecondaryDelta = secondaryDeltas.Phase2.Any(c => c.Item1 == detail.Actual_Burden) ?
                                secondaryDeltas.Phase2.First(c => c.Item1 == detail.Actual_Burden).Item2 : 0;
                detail.SecondaryChange = string.Format("{0:F3}", detail.Actual_SecondaryDelta);
            }
            foreach (var detail in C_Phase.Details)
            {
                detail.Actual_SecondaryDelta = secondaryDeltas.Phase3.Any(c => c.Item1 == detail.Actual_Burden) ?
                                secondaryDeltas.Phase3.First(c => c.Item1 == detail.Actual_Burden).Item2 : 0;
                detail.SecondaryChange = string.Format("{0:F3}", detail.Actual_SecondaryDelta);
            }

            // Runs after the detail rows are filled. CreateGraph computes the deltas again from
            // the same rows rather than reusing secondaryDeltas.
            CreateGraph();
            // A chart passed in replaces the one CreateGraph drew.
            if (percent_error_graph != null)
            {
                PercentErrorGraph = percent_error_graph;
            }
        }

        /// <summary>
        /// Fills only A_Phase, from the first component test and the CT's latest nameplate ratio.
        /// Header fields, site data, transformers and the other phases keep their defaults, and no
        /// chart is drawn.
        /// </summary>
        public CTRatio_ReportData(PrmComponentMasterTestRecord test)
        {
            var component_test = test.ComponentTests.First() as PrmCTComponetTest;

            A_Phase = new CTRatio_PhaseData(component_test, test.CTComponenet.LatestVersion.NameplateRatio);
        }

        public SiteData SiteData { get; set; }

        public TransformerData Transformer_A { get; set; }
        public TransformerData Transformer_B { get; set; }
        public TransformerData Transformer_C { get; set; }

        /// <summary>
        /// These initializers keep all three phases non-null even when a constructor never assigns
        /// them.
        /// </summary>
        public CTRatio_PhaseData A_Phase { get; set; } = new CTRatio_PhaseData();
        public CTRatio_PhaseData B_Phase { get; set; } = new CTRatio_PhaseData();
        public CTRatio_PhaseData C_Phase { get; set; } = new CTRatio_PhaseData();

        #region [ GRAPH RELATED INFORMATION ]

        /// <summary>
        /// Returns, per phase, the burden paired with the change in secondary voltage from the
        /// preceding detail row, in row order.
        /// </summary>
        private PhaseValueMapping<IEnumerable<Tuple<double, double>>> GetSecondaryChangeValue()
        {
            List<Tuple<double, double>> temp_container = new List<Tuple<double, double>>();
            MutablePhaseValueMapping<IEnumerable<Tuple<double, double>>> to_return = new MutablePhaseValueMapping<IEnumerable<Tuple<double, double>>>();

            // Starting at index 1 pairs each row with the one before it. Three rows therefore
            // yield two deltas, and a phase with zero or one row yields an empty list.
            for (int i = 1; i < A_Phase.Details.Count; i += 1)
            {
                temp_container.Add(new Tuple<double, double>(A_Phase.Details[i].Actual_Burden,
                    A_Phase.Details[i].Actual_SecondaryVoltage -
                    A_Phase.Details[i - 1].Actual_SecondaryVoltage));
            }
            to_return.Phase1 = temp_container;
            // A fresh list is needed because the previous one is now held by the mapping and must
            // not receive another phase's points.
            temp_container = new List<Tuple<double, double>>();
            for (int i = 1; i < B_Phase.Details.Count; i += 1)
            {
                temp_container.Add(new Tuple<double, double>(B_Phase.Details[i].Actual_Burden,
                    B_Phase.Details[i].Actual_SecondaryVoltage -
                    B_Phase.Details[i - 1].Actual_SecondaryVoltage));
            }

            to_return.Phase2 = temp_container;
            temp_container = new List<Tuple<double, double>>();
            for (int i = 1; i < C_Phase.Details.Count; i += 1)
            {
                temp_container.Add(new Tuple<double, double>(C_Phase.Details[i].Actual_Burden,
                    C_Phase.Details[i].Actual_SecondaryVoltage -
                    C_Phase.Details[i - 1].Actual_SecondaryVoltage));
            }

            to_return.Phase3 = temp_container;
            return to_return;
        }

        public byte[] PercentErrorGraph { get; set; }

        public byte[] SecondaryDeltaGraph { get; set; }

        public void CreateGraph()
        {
            // Plots percent error against burden on a 768 by 432 chart, with phases A, B and C
            // drawn in red, yellow and blue.
            TrendGraph tPercent = new TrendGraph("Ratio Error / Burden", "Ratio Error", "0.00Ω", "0.00%", 768, 432);

            tPercent.AddSeries(A_Phase.Details.Select(c => new Tuple<double, double>(c.Actual_Burden, c.Actual_PhaseError_Percent)), "A", OxyPlot.OxyColors.Red);
            tPercent.AddSeries(B_Phase.Details.Select(c => new Tuple<double, double>(c.Actual_Burden, c.Actual_PhaseError_Percent)), "B", OxyPlot.OxyColors.Yellow);
            tPercent.AddSeries(C_Phase.Details.Select(c => new Tuple<double, double>(c.Actual_Burden, c.Actual_PhaseError_Percent)), "C", OxyPlot.OxyColors.Blue);
            // The constructor overwrites this value when it is given a chart of its own.
            PercentErrorGraph = tPercent.Print();

            TrendGraph tSecondaryVoltage = new TrendGraph("Secondary Delta / Burden", "Secondary Delta", "0.00Ω", "F2", 768, 432);
            // The deltas are recomputed here so the chart reflects the phase data as it stands
            // when CreateGraph is called.
            var secondaryDeltas = GetSecondaryChangeValue();
            tSecondaryVoltage.AddSeries(secondaryDeltas.Phase1, "A", OxyPlot.OxyColors.Red);
            tSecondaryVoltage.AddSeries(secondaryDeltas.Phase2, "B", OxyPlot.OxyColors.Yellow);
            tSecondaryVoltage.AddSeries(secondaryDeltas.Phase3, "C", OxyPlot.OxyColors.Blue);
            SecondaryDeltaGraph = tSecondaryVoltage.Print();
        }

        #endregion [ GRAPH RELATED INFORMATION ]
    }
}
