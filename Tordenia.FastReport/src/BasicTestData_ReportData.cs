/*
 * Builds the report data for a basic meter test. It copies details from the test's master record
 * into the shared base fields and adds one power row and one test row for each of three phase
 * indexes. It then renders a vector diagram image from the voltage and current phasors. Which
 * vectors the diagram shows is decided by the meter voltage and current labels of the site's
 * service description.
 */
using System.Collections.Generic;
using System.Numerics;
using ObveDex.Data.Common;
using ObveDex.Data.Entities.Tests.MeterTests;
using Tordenia.Drawing.VectorDiagram;
using ObveDex.Extensions;
using ObveDex.Model;

namespace Tordenia.FastReport.ReportData
{
    public class BasicTestData_ReportData : Base_ReportData
    {
        public byte[] VectorDiagram { get; set; }
        public List<DataContainers.TestDataRow> TestDataRows { get; set; } = new List<DataContainers.TestDataRow>();
        public List<DataContainers.PowerDataRow> PowerDataRows { get; set; }  = new List<DataContainers.PowerDataRow>();

        public BasicTestData_ReportData(BasicMeterTest data, IVectorDiagramGenerator vectorDiagramGenerator)
        {
            SiteData = new DataContainers.SiteData(data.MasterTestRecord.SiteVersion);
            // Rounds with DecimalPlaces, which is already 3 here because base property
            // initializers run before this constructor body.
            PercentRegistration = data.PercentRegistration.MeasurementRound(DecimalPlaces);
            // The format uses a 12-hour clock with an AM/PM designator, so an hour of 14 prints as
            // 02 followed by the culture's PM designator.
            TestDate = data.MasterTestRecord.Created.ToString(DATE_TIME_FORMAT);
            Comment = data.MasterTestRecord.Comment;
            Tech1 = data.MasterTestRecord.Technician1;
            Tech2 = data.MasterTestRecord.Technician2;
            SystemID = data.MasterTestRecord.AnalyzerSerial;

            SiteData = new DataContainers.SiteData(data.MasterTestRecord.SiteVersion);

            // Indexes 0, 1 and 2 are cast to PhaseIndex through byte, and each row type reads the
            // values for that phase from the whole test.
            for (int i = 0; i < 3; i++)
            {
                var powerRow = new DataContainers.PowerDataRow(data, (PhaseIndex)(byte)i, true);
                PowerDataRows?.Add(powerRow);

                var testRow = new DataContainers.TestDataRow(data, (PhaseIndex)(byte)i);
                TestDataRows?.Add(testRow);

            }

            PhaseValueSet<bool> voltageVisibility = new PhaseValueSet<bool>();
            PhaseValueSet<bool> currentVisibility = new PhaseValueSet<bool>();

            // Each call fills its visibility set from the labels. The sets are then read per phase
            // and passed to the generator as separate flags.
            PowerPhaseUtilities
                .SetVectorVisibility(data.MasterTestRecord.SiteVersion.ServiceDescription.MeterVoltageLabels, voltageVisibility);
            PowerPhaseUtilities
                .SetVectorVisibility(data.MasterTestRecord.SiteVersion.ServiceDescription.MeterCurrentLabels, currentVisibility);

            VectorDiagram = vectorDiagramGenerator.DrawVectorToByteArray(
                GetVec(data.Voltage.Phase1),
                GetVec(data.Voltage.Phase2),
                GetVec(data.Voltage.Phase3),
                GetVec(data.Current.Phase1),
                GetVec(data.Current.Phase2),
                GetVec(data.Current.Phase3),
                505,
                voltageVisibility[PhaseIndex.Phase1],
                voltageVisibility[PhaseIndex.Phase2],
                voltageVisibility[PhaseIndex.Phase3],
                currentVisibility[PhaseIndex.Phase1],
                currentVisibility[PhaseIndex.Phase2],
                currentVisibility[PhaseIndex.Phase3]);

        }

        /// <summary>
        /// Puts the phase into X and the magnitude into Y, each cast to float.
        /// </summary>
        private Vector2 GetVec(DbMagPhase magPhase)
        {
            return new Vector2((float)magPhase.Phase, (float)magPhase.Magnitude);
        }
    }
}
