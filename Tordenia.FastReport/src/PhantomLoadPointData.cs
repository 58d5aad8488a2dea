/*
 * Holds one test point of a meter test for the report, built from either a phantom load test or a
 * meter component test together with its master record. Both constructors fill the scalar fields
 * the same way and round them to DecimalPlaces. They then add one power row and one test data row
 * for each phase index 0, 1 and 2, and render a vector diagram from the three voltage and three
 * current phasors. Only the component constructor passes the master record to the row
 * constructors. The phantom load constructor passes an extra false flag to the power row instead.
 */
using Tordenia.Drawing.VectorDiagram;
using Tordenia.FastReport.ReportData.DataContainers;
using System.Collections.Generic;
using System.Numerics;
using ObveDex.Data.Common;
using ObveDex.Data.Entities.Componants;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Extensions;
using ObveDex.Model;

namespace Tordenia.FastReport.ReportData
{
    public class PhantomLoadPointData
    {
        /// <summary>
        /// The initializer runs before the constructor bodies, so all rounding uses 3 places.
        /// Changing this afterwards does not re-round values that are already stored.
        /// </summary>
        public int DecimalPlaces { get; set; } = 3;
        public List<TestDataRow> TestDataRows { get; set; } =new List<TestDataRow>();
        public List<PowerDataRow> PowerDataRows { get; set; } = new List<PowerDataRow>();
        public PhantomLoadPointData(PhantomLoadTest toCreateFrom, IVectorDiagramGenerator vectorDiagramGenerator)
        {
            Label = toCreateFrom.Label;
            // The cast drops any fractional part of the pulse count, and WhMeter below uses this
            // whole number.
            PulsesActual = (int)toCreateFrom.PulsesActual;
            PulsesExpected = toCreateFrom.PulsesExpected.MeasurementRound(DecimalPlaces);
            // In a custom TimeSpan format, hh is the Hours component, from 0 to 23, so whole days
            // of a duration are not shown.
            MeasurementTime = toCreateFrom.Duration.ToString("hh\\:mm\\:ss");
            EnergyMode = toCreateFrom.EnergyMode.ToString();
            Kt = toCreateFrom.Kt;
            ActualKt = toCreateFrom.Kt;
            Registration = toCreateFrom.PercentRegistration.MeasurementRound(DecimalPlaces);
            Element = toCreateFrom.Phases.ToString();
            // Metered energy is pulses times Kt. For example, 100 pulses at a Kt of 1.8 gives 180.
            WhMeter = (PulsesActual * Kt).MeasurementRound(DecimalPlaces);
            // Reference energy is system watts times duration in hours. For example, 1200 W over
            // 30 minutes (0.5 h) gives 600.
            WhActual = (toCreateFrom.WattSys * toCreateFrom.Duration.TotalHours).MeasurementRound(DecimalPlaces);

            // Casting i through byte gives PhaseIndex values 0, 1 and 2, so each list gets one row
            // per value.
            for (var i = 0; i < 3; i++)
            {
                var powerDataRow = new PowerDataRow(toCreateFrom, (PhaseIndex)(byte)i, false);
                PowerDataRows?.Add(powerDataRow);

                var testData = new TestDataRow(toCreateFrom, (PhaseIndex)(byte)i);
                TestDataRows?.Add(testData);

                // None of the diagram's inputs depend on i, and VectorDiagram keeps the image from
                // the last pass.
                this.VectorDiagram = vectorDiagramGenerator.DrawVectorToByteArray(
                        GetVec(toCreateFrom.Voltage.Phase1),
                        GetVec(toCreateFrom.Voltage.Phase2),
                        GetVec(toCreateFrom.Voltage.Phase3),
                        GetVec(toCreateFrom.Current.Phase1),
                        GetVec(toCreateFrom.Current.Phase2),
                        GetVec(toCreateFrom.Current.Phase3),
                        505, true, true, true, true, true, true);

            }


        }

        /// <summary>
        /// Uses the same field mapping and rounding as the phantom load constructor. In addition,
        /// the component's master record is passed to each row constructor.
        /// </summary>
        public PhantomLoadPointData(PrmMeterComponentTest toCreateFrom, PrmComponentMasterTestRecord mtr, IVectorDiagramGenerator vectorDiagramGenerator)
        {
            Label = toCreateFrom.Label;
            PulsesActual = (int)toCreateFrom.PulsesActual;
            PulsesExpected = toCreateFrom.PulsesExpected.MeasurementRound(DecimalPlaces);
            MeasurementTime = toCreateFrom.Duration.ToString("hh\\:mm\\:ss");
            EnergyMode = toCreateFrom.EnergyMode.ToString();
            Kt = toCreateFrom.Kt;
            ActualKt = toCreateFrom.Kt;
            Registration = toCreateFrom.PercentRegistration.MeasurementRound(DecimalPlaces);
            Element = toCreateFrom.Phases.ToString();
            WhMeter = (PulsesActual * Kt).MeasurementRound(DecimalPlaces);
            WhActual = (toCreateFrom.WattSys * toCreateFrom.Duration.TotalHours).MeasurementRound(DecimalPlaces);

            for (var i = 0; i < 3; i++)
            {
                var powerDataRow = new PowerDataRow(toCreateFrom, mtr, (PhaseIndex)(byte)i);
                PowerDataRows?.Add(powerDataRow);

                var testData = new TestDataRow(toCreateFrom, mtr, (PhaseIndex)(byte)i);
                TestDataRows?.Add(testData);

                this.VectorDiagram = vectorDiagramGenerator.DrawVectorToByteArray(
                        GetVec(toCreateFrom.Voltage.Phase1),
                        GetVec(toCreateFrom.Voltage.Phase2),
                        GetVec(toCreateFrom.Voltage.Phase3),
                        GetVec(toCreateFrom.Current.Phase1),
                        GetVec(toCreateFrom.Current.Phase2),
                        GetVec(toCreateFrom.Current.Phase3),
                        505, true, true, true, true, true, true);
            }


        }

        public string Label { get; set; }
        public int PulsesActual { get; set; }
        public double PulsesExpected { get; set; }
        public string MeasurementTime { get; set; }
        public string EnergyMode { get; set; }

        public double Kt { get; set; }
        public double ActualKt { get; set; }
        public double Registration { get; set; }

        public string Element { get; set; }
        public double WhMeter { get; set; }
        public double WhActual { get; set; }
        public byte[] VectorDiagram { get; set; }
        /// <summary>
        /// Maps a stored magnitude and phase pair to a Vector2, with X as the phase and Y as the
        /// magnitude, both narrowed to float.
        /// </summary>
        private Vector2 GetVec(DbMagPhase magPhase)
        {
            return new Vector2((float)magPhase.Phase, (float)magPhase.Magnitude);
        }

    }
}
