/*
 * Builds the report for a group of demand intervals. It creates one CustomerLoad_ReportData per
 * interval, plus one averaged over the whole group, and then takes its header fields from the
 * first interval's data and its registration from the average.
 */
using System.Collections.Generic;
using System.Linq;
using Tordenia.Drawing.VectorDiagram;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Extensions;
using Tordenia.FastReport.ReportData.DataContainers;

namespace Tordenia.FastReport.ReportData {

	public class DemandTest_ReportData: Meter_Test {
		#region Constructor

		public CustomerLoad_ReportData Average_Data { get; set; }

		public List<CustomerLoad_ReportData> Intervals { get; set; } = [];

		public DemandTest_ReportData(CustomerDemandIntervalTestGroup group, IVectorDiagramGenerator vectorDiagramGenerator) {
			// An empty group returns early, leaving Intervals empty and Average_Data null.
			if(group.Tests.Count() <= 0)
				return;

			foreach(CustomerDemandIntervalTest test in group.Tests)
				Intervals.Add(new CustomerLoad_ReportData(test, vectorDiagramGenerator));

			Average_Data = new CustomerLoad_ReportData(group.Tests, vectorDiagramGenerator);

			// Without an asset, the meter form's string form and the site version's ManualKt are
			// used.
			MeterData = group.Tests.First().MasterTestRecord.SiteVersion.Meter.Asset != null ? new MeterData(group.Tests.First().MasterTestRecord.SiteVersion.Meter.Asset, group.Tests.First().MasterTestRecord.SiteVersion.Meter.Serial, group.Tests.First().MasterTestRecord.SiteVersion.MeterNumber) :
																																								new MeterData(group.Tests.First().MasterTestRecord.SiteVersion.MeterForm.ToString(), group.Tests.First().MasterTestRecord.SiteVersion.ManualKt.Value, group.Tests.First().MasterTestRecord.SiteVersion.Meter.Serial, group.Tests.First().MasterTestRecord.SiteVersion.MeterNumber);

			SiteData = new SiteData(group.Tests.First().MasterTestRecord.SiteVersion);

			TestDate = Intervals.First().TestDate;
			Comment = Intervals.First().Comment;


			Tech1 = Intervals.First().Tech1;
			Tech2 = Intervals.First().Tech2;
			SystemID = Intervals.First().SystemID;

			// The average already comes rounded from Average_Data and is rounded again to this
			// object's DecimalPlaces.
			PercentRegistration = Average_Data.PercentRegistration.MeasurementRound(DecimalPlaces);
		}
		#endregion
	}
}
