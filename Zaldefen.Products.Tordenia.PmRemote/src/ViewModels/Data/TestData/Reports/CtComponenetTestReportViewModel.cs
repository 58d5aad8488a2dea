/*
 * Loads one current-transformer component test record into the inherited CT report view model.
 * LoadTestData runs the sequence: it sets the test date and CT info, and sets up the single
 * Seperate phase row in each trend table. It then fills the ratio table and chart points, then the
 * ratio, error, phase and secondary-delta trend rows, and finally raises a change notice for every
 * burden-value property. Every loader reads only the first entry of ComponentTests.
 */
using System;
using System.Linq;
using ObveDex.Data.Entities;
using ObveDex.Data.Entities.Componants;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Tests.TransformerTests;
using ObveDex.Model;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports
{
    /// <summary>
    /// Reports a component test through the inherited CT report members, always under the single
    /// PhaseIndex.A slot.
    /// </summary>
    public class CtComponenetTestReportViewModel : CtTestReportViewModel
	{
        public override string TestName => "CTComp";

        public void LoadMasterComponenetTestRecord(PrmComponentMasterTestRecord record)
        {
            LoadTestData(record);
        }
        protected void LoadTransformerInfoComp(PrmComponentMasterTestRecord mtr)
        {
            LoadCtInfo(mtr);



			// All four trend tables are cleared here before the Seperate row is appended.
			RatioTrendTable.Clear();
			ErrorTrendTable.Clear();
			PhaseTrendTable.Clear();
			SecondaryDeltaTrendTable.Clear();
            PhaseIndex index = PhaseIndex.A;
            HasPhase[index] = true;
            RatioTrendRows[index].PhaseRowTitle = index.ToString();
            ErrorTrendRows[index].PhaseRowTitle = index.ToString();
            PhaseTrendRows[index].PhaseRowTitle = index.ToString();
            SecondaryDeltaTrendRows[index].PhaseRowTitle = index.ToString();
            RatioTrendTable.Add(RatioTrendRows[index]);
            ErrorTrendTable.Add(ErrorTrendRows[index]);
            PhaseTrendTable.Add(PhaseTrendRows[index]);
            SecondaryDeltaTrendTable.Add(SecondaryDeltaTrendRows[index]);
        }

		public void LoadTestData(PrmComponentMasterTestRecord testData)
        {
            this.TestDate = (DateTimeOffset)testData.TestDate;

            // This must run before the table loaders, because they read the nameplate ratio from
            // TransformerPhases.
            LoadTransformerInfoComp(testData);
            if (testData.CTComponenet != null)
            {
                //carrying over the propagation
                DefaultAccuracyClass = testData.CTComponenet.LatestVersion.AccuracyClass;
            }
			// TestDate ends as the record's Created value, replacing the value set at the top.
			TestDate = testData.Created; 

            // Get burden values.
            burdenValues.Clear();

            // burdenValues is cleared just above, so after this call it holds only the lowest
            // burden.
            LoadRatioTable(testData);
			LoadRatioTrendTable(testData);
			LoadErrorTrendTable(testData);
			LoadPhaseTrendTable(testData);
			LoadSecondaryDeltaTrendTable(testData);
			// Notifications go out only after every table is filled, so bound views read complete
			// data.
			foreach (string name in burdenValueProperties)
			{
				OnPropertyChanged(name);
			}
		}
		protected void LoadRatioTable(PrmComponentMasterTestRecord test)
		{
			// Populate table for this one load box. Only one.
			if (test != null)
			{
				// Details are sorted ascending by burden, so det1 is the lowest-burden reading.
				var details = ((PrmCTComponetTest)test.ComponentTests.First()).Details.OrderBy(x => x.Burden).ToList();
				var det1 = details.FirstOrDefault();
				if (det1 == null)
					return;
				burdenValues.Add(det1.Burden);
				// Only one phase.
				PhaseIndex phase = PhaseIndex.A;
				// The ratio is scaled to a 5 A secondary; for example, Primary 100 and Secondary
				// 2.5 give 100 / 2.5 * 5 = 200.
				double measuredRatio = det1.Primary / det1.Secondary * 5;
				// The phase's nameplate ratio is used when present, otherwise one is estimated
				// from the lowest-burden measured ratio.
				double npr = TransformerPhases[phase]?.Npr ?? CurrentTransformer.EstimateNameplateRatio(measuredRatio);
				PriAmpsRow[phase] = string.Format("{0:F3}", det1.Primary);
				SecAmpsRow[phase] = string.Format("{0:F3}", det1.Secondary);
				DegErrorRow[phase] = string.Format("{0:F3}", det1.PhaseShift);
				MeasuredRow[phase] = string.Format("{0:F3}", measuredRatio);
				MinErrorRow[phase] = BuildMinError(det1.PhaseShift);
				ErrorRow[phase] = string.Format("{0:F3}", Zaldefen.Common.Math.Formulas.CalculateErrorPercent(measuredRatio, npr) * 100);
				// Chart x is the phase shift times 60, and y is the registration error of each
				// burden's ratio against npr.
				RatioErrorPoints[phase] = details.Select(deet => {
					double argument = deet.PhaseShift * 60;
					double value = deet.Primary / deet.Secondary * 5;

					value = Zaldefen.Common.Math.Formulas.CalculateErrorRegistration(value, npr);

					return new OxyPlot.DataPoint(argument, value);
				}).ToArray();

				// Trend x is the burden and y is CalculateErrorPercent of the ratio, without the
				// ×100 applied to the table row.
				RatioErrorTrendPoints[phase] = details.Select(deet => {
					double argument = deet.Burden;
					double value = deet.Primary / deet.Secondary * 5;

					value = Zaldefen.Common.Math.Formulas.CalculateErrorPercent(value, npr);

					return new OxyPlot.DataPoint(argument, value);
				}).ToArray();
				PhaseErrorTrendPoints[phase] = details.Select(MakePhaseErrorTrendPoint).ToArray();
			}
			OxyPlot.DataPoint MakePhaseErrorTrendPoint(PrmCtComponentTestDetail deet)
			{
				double argument = deet.Burden;
				double value = deet.PhaseShift;
				return new OxyPlot.DataPoint(argument, value);
			}
		}

		protected void LoadRatioTrendTable(PrmComponentMasterTestRecord test)
        {
            // Only one.
            PhaseIndex phase = PhaseIndex.A;
			var testDetails = ((PrmCTComponetTest)test.ComponentTests.First()).Details;
			if (test != null)
            {
                var row = RatioTrendRows[phase];
                foreach (var det in ((PrmCTComponetTest)test.ComponentTests.First()).Details)
                {
                    // Rows are keyed by burden, so a repeated burden keeps the last detail's
                    // value.
                    row[det.Burden] = det.Primary / det.Secondary * 5;
                }
            }
        }

        protected void LoadErrorTrendTable(PrmComponentMasterTestRecord test)
        {

            PhaseIndex phase = PhaseIndex.A;
            if (test != null)
            {
                var row = ErrorTrendRows[phase];
                var det1 = ((PrmCTComponetTest)test.ComponentTests.First()).Details.OrderBy(x => x.Burden).FirstOrDefault();
				if (det1 == null)
					return;
				// Only one.
                double npr = TransformerPhases[phase]?.Npr ?? CurrentTransformer.EstimateNameplateRatio(det1.Primary / det1.Secondary * 5);

				foreach (var det in ((PrmCTComponetTest)test.ComponentTests.First()).Details)
                {
                    double measured = det.Primary / det.Secondary * 5;
                    // Multiplied by 100 to match the ErrorRow figure.
                    measured = Zaldefen.Common.Math.Formulas.CalculateErrorPercent(measured, npr) * 100;
                    row[det.Burden] = measured;
                }
            }
        }

        protected void LoadPhaseTrendTable(PrmComponentMasterTestRecord test)
        {
            PhaseIndex phase = PhaseIndex.A;
            PrmCTComponetTest ret = (PrmCTComponetTest)test.ComponentTests.First();
            if (test != null)
            {
                var row = PhaseTrendRows[phase];
                foreach (var det in ret.Details)
                {
                    row[det.Burden] = det.PhaseShift;
                }
            }
        }

        protected void LoadSecondaryDeltaTrendTable(PrmComponentMasterTestRecord test)
        {
			//secondary amperage isn't dependent on phase;
			PhaseIndex phase = PhaseIndex.A;
            PrmCTComponetTest ret = (PrmCTComponetTest)test.ComponentTests.First();
            if (test != null)
            {
                var row = SecondaryDeltaTrendRows[phase];
                var dets = ret.Details.OrderBy(x => x.Burden).ToArray();
                // Starting at 1 leaves the lowest burden without an entry; for example,
                // secondaries 5.0, 4.9 and 4.7 give -0.1 and -0.2 at the two higher burdens.
                for (int i = 1; i < dets.Length; i++)
                {
                    row[dets[i].Burden] = dets[i].Secondary - dets[i - 1].Secondary;
                }
            }
        }
    }
}
