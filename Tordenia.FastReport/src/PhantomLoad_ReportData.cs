/*
 * Builds the report for a phantom load test. Site info and header fields come from the test's
 * master test record. Each test in the test's group becomes a PhantomLoadPointData, in group
 * order. Meter data uses the site meter's asset when one is set. Otherwise it is built from the
 * meter form id, the test's Kt, and the meter serial and meter number.
 */
using Tordenia.Drawing.VectorDiagram;
using Tordenia.FastReport.ReportData.DataContainers;
using System.Collections.Generic;
using ObveDex.Data.Entities.Tests.MeterTests;

namespace Tordenia.FastReport.ReportData
{
    public class PhantomLoad_ReportData : Meter_Test
    {

        public List<PhantomLoadPointData> TestPoints { get; set; } = new List<PhantomLoadPointData>();

        public SiteData SiteInfo { get; set; }


        public PhantomLoad_ReportData(PhantomLoadTest toCreateFrom, IVectorDiagramGenerator vectorDiagramGenerator)
        {
            SiteInfo = new SiteData(toCreateFrom.MasterTestRecord.SiteVersion);
            MeterData = toCreateFrom.MasterTestRecord.SiteVersion.Meter.Asset != null ? 
                    new DataContainers.MeterData(toCreateFrom.MasterTestRecord.SiteVersion.Meter.Asset, toCreateFrom.MasterTestRecord.SiteVersion.Meter.Serial, toCreateFrom.MasterTestRecord.SiteVersion.MeterNumber) : 
                    new DataContainers.MeterData(toCreateFrom.MasterTestRecord.SiteVersion.MeterForm.Id.ToString(), toCreateFrom.Kt, toCreateFrom.MasterTestRecord.SiteVersion.Meter.Serial, toCreateFrom.MasterTestRecord.SiteVersion.MeterNumber);

            SystemID = toCreateFrom.MasterTestRecord.AnalyzerSerial;
            Tech1 = toCreateFrom.MasterTestRecord.Technician1;
            Tech2 = toCreateFrom.MasterTestRecord.Technician2;
            Comment = toCreateFrom.MasterTestRecord.Comment;
            TestDate = toCreateFrom.MasterTestRecord.Created.ToString(DATE_TIME_FORMAT);
            foreach (var test in toCreateFrom.TestGroup.Tests)
            {
                // Every group test is cast to PhantomLoadTest, so a test of any other type in the
                // group throws an InvalidCastException.
                this.TestPoints.Add(new PhantomLoadPointData((PhantomLoadTest)test, vectorDiagramGenerator));
            }

        }

    }
}
