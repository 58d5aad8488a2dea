/*
 * Builds report data for a meter component test record. It copies the record's comment and
 * analyzer serial, builds meter data from the component's latest version and serial, then adds one
 * test point for each test in the group of the record's first component test. Each group test is
 * cast to PrmMeterComponentTest, so a test of any other type there throws an InvalidCastException.
 */
using Tordenia.Drawing.VectorDiagram;
using Tordenia.FastReport.ReportData.DataContainers;
using System.Collections.Generic;
using System.Linq;
using ObveDex.Data.Entities.Componants;
using ObveDex.Extensions;

namespace Tordenia.FastReport.ReportData
{
    public class MeterComponent_ReportData : Meter_Test
    {
        public List<PhantomLoadPointData> TestPoints { get; set; } = new List<PhantomLoadPointData>();
        

        public MeterComponent_ReportData(PrmComponentMasterTestRecord toCreateFrom, IVectorDiagramGenerator vectorDiagramGenerator)
        {
            var component = toCreateFrom.MeterComponent;
            // First() throws on an empty ComponentTests, and the adapter checks for that before
            // calling this. Because of 'as', a first test of another type gives null, and the
            // TestGroup access below then throws.
            var meterTest = toCreateFrom.ComponentTests.First() as PrmMeterComponentTest;
            this.Comment = toCreateFrom.Comment;
            SystemID = toCreateFrom.AnalyzerSN;

            // The null-conditional passes null as the version when MeterComponent is null.
            MeterData = new DataContainers.MeterData(toCreateFrom.MeterComponent?.LatestVersion, toCreateFrom.ComponentSN, "");

            foreach (var point in meterTest.TestGroup.Tests)
            {
                PrmMeterComponentTest testPoint = (PrmMeterComponentTest)point;
                this.TestPoints.Add(new PhantomLoadPointData(testPoint,toCreateFrom, vectorDiagramGenerator));
            }
        }

    }
}
