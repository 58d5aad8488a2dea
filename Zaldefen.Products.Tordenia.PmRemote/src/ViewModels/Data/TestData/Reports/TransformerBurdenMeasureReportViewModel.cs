/*
 * Builds the two per-phase tables of a transformer burden test report, on top of the header and
 * transformer loading in the base class. LoadTestData keeps the test, fills the header through the
 * base class, then creates the wire rows and then the burden rows. Each loader builds three fresh
 * rows labeled A, B and C. It stores them in its phase set and appends the same objects to the
 * bound table, so the set and the table share rows.
 */
using System;
using System.Collections.ObjectModel;

using CommunityToolkit.Mvvm.ComponentModel;

using Zaldefen.Mvvm;
using ObveDex.Data.Entities.Tests.TransformerTests;
using ObveDex.Model;
using ObveDex.Mvvm.Model;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports
{
    public abstract class TransformerBurdenMeasureReportViewModel : TestReportViewModel
    {
        /// <summary>
        /// Set by LoadTestData before any table is filled; nothing in this class reads it
        /// afterwards.
        /// </summary>
        protected TransformerBurdenMeasure burdenTest;

        /// <summary>
        /// Rows are only appended here, so a second LoadTestData call adds three more rows to each
        /// table.
        /// </summary>
        public ObservableCollection<BurdenMeasurementsRow> BurdenMeasurementTable { get; } = new ObservableCollection<BurdenMeasurementsRow>();
        public ObservableCollection<BurdenWireMeasurementsRow> BurdenWireMeasurementTable { get; } = new ObservableCollection<BurdenWireMeasurementsRow>();

		/// <summary>
		/// These phase sets hold the same row objects as the tables, so a change made to a row
		/// through either one shows in both.
		/// </summary>
		public ObservablePhaseValueSet<BurdenMeasurementsRow> BurdenThreePhases { get; } = new ObservablePhaseValueSet<BurdenMeasurementsRow>();
        public ObservablePhaseValueSet<BurdenWireMeasurementsRow> WireThreePhases { get; } = new ObservablePhaseValueSet<BurdenWireMeasurementsRow>();

        public TransformerBurdenMeasureReportViewModel()
        {
        }
        /// <summary>
        /// The test itself must be non-null. A null MasterTestRecord only leaves the header unset,
        /// because LoadMasterTestRecord returns early on null.
        /// </summary>
        public void LoadTestData(TransformerBurdenMeasure test) {
            this.burdenTest = test;
            this.LoadMasterTestRecord(test.MasterTestRecord);
            this.LoadBurdenWireData(test);
            this.LoadBurdenData(test);
        }

        /// <summary>
        /// Wire values use null-conditional access, so a missing length, resistance or diameter set
        /// leaves that column null on all three rows instead of failing. WireBurden is filled from
        /// WireResistance.
        /// </summary>
        protected void LoadBurdenWireData(TransformerBurdenMeasure test) {
            
            WireThreePhases.Phase1 = new BurdenWireMeasurementsRow();
            // Phase labels are fixed as A, B and C here, whereas the transformer table takes its
            // labels from the service description.
            WireThreePhases.Phase1.BurdenWirePhase = PhaseSet.A.ToString();
            WireThreePhases.Phase1.WireLength = test.WireLength?.Phase1;
            WireThreePhases.Phase1.WireBurden = test.WireResistance?.Phase1;
            WireThreePhases.Phase1.WireDiameter = test.WireDiameter?.Phase1;

            WireThreePhases.Phase2 = new BurdenWireMeasurementsRow();
            WireThreePhases.Phase2.BurdenWirePhase = PhaseSet.B.ToString();
            WireThreePhases.Phase2.WireLength = test.WireLength?.Phase2;
            WireThreePhases.Phase2.WireBurden = test.WireResistance?.Phase2;
            WireThreePhases.Phase2.WireDiameter = test.WireDiameter?.Phase2; 
            
            WireThreePhases.Phase3 = new BurdenWireMeasurementsRow();
            WireThreePhases.Phase3.BurdenWirePhase = PhaseSet.C.ToString();
            WireThreePhases.Phase3.WireLength = test.WireLength?.Phase3;
            WireThreePhases.Phase3.WireBurden = test.WireResistance?.Phase3;
            WireThreePhases.Phase3.WireDiameter = test.WireDiameter?.Phase3;

            BurdenWireMeasurementTable.Add(WireThreePhases.Phase1);
            BurdenWireMeasurementTable.Add(WireThreePhases.Phase2);
            BurdenWireMeasurementTable.Add(WireThreePhases.Phase3);
        }
        /// <summary>
        /// Voltage, Current and Burden are read without null checks, so the test must carry all
        /// three sets. Each phase's burden value fills both BurdenMeasurement and TotalBurden: a
        /// Phase1 burden of 0.5 shows 0.5 in both columns.
        /// </summary>
        protected void LoadBurdenData(TransformerBurdenMeasure test) {
            BurdenThreePhases.Phase1 = new BurdenMeasurementsRow();
            BurdenThreePhases.Phase1.BurdenPhase = PhaseSet.A.ToString();
            BurdenThreePhases.Phase1.BurdenVolts = test.Voltage.Phase1;
            BurdenThreePhases.Phase1.BurdenAmps = test.Current.Phase1;
            BurdenThreePhases.Phase1.BurdenMeasurement = test.Burden.Phase1; 
            BurdenThreePhases.Phase1.TotalBurden = test.Burden.Phase1;

            BurdenThreePhases.Phase2 = new BurdenMeasurementsRow();
            BurdenThreePhases.Phase2.BurdenPhase = PhaseSet.B.ToString();
            BurdenThreePhases.Phase2.BurdenVolts = test.Voltage.Phase2;
            BurdenThreePhases.Phase2.BurdenAmps = test.Current.Phase2;
            BurdenThreePhases.Phase2.BurdenMeasurement = test.Burden.Phase2;
            BurdenThreePhases.Phase2.TotalBurden = test.Burden.Phase2;

            BurdenThreePhases.Phase3 = new BurdenMeasurementsRow();
            BurdenThreePhases.Phase3.BurdenPhase = PhaseSet.C.ToString();
            BurdenThreePhases.Phase3.BurdenVolts = test.Voltage.Phase3;
            BurdenThreePhases.Phase3.BurdenAmps = test.Current.Phase3;
            BurdenThreePhases.Phase3.BurdenMeasurement = test.Burden.Phase3; 
            BurdenThreePhases.Phase3.TotalBurden = test.Burden.Phase3;

            BurdenMeasurementTable.Add(BurdenThreePhases.Phase1);
            BurdenMeasurementTable.Add(BurdenThreePhases.Phase2);
            BurdenMeasurementTable.Add(BurdenThreePhases.Phase3);
        }

        /// <summary>
        /// One row of wire data per phase; the values are nullable so that an unmeasured quantity
        /// is left blank.
        /// </summary>
        public class BurdenWireMeasurementsRow : ObservableObject {
            String burdenWirePhase;
            double? wireLength;
            double? wireDiameter;
            double? wireBurden;

            public string BurdenWirePhase { get => burdenWirePhase; set => SetProperty(ref burdenWirePhase, value); }
            public double? WireLength { get => wireLength; set => SetProperty(ref wireLength, value); }
            public double? WireDiameter { get => wireDiameter; set => SetProperty(ref wireDiameter, value); }
            public double? WireBurden { get => wireBurden; set => SetProperty(ref wireBurden, value); }
        }

        /// <summary>
        /// One row of burden readings per phase; the values are plain doubles, so every row shows a
        /// number.
        /// </summary>
        public class BurdenMeasurementsRow : ObservableObject {
            private String burdenPhase;
            private double burdenVolts;
            private double burdenAmps;
            private double burdenMeasurement;
            private double totalBurden;

            public string BurdenPhase { get => burdenPhase; set => SetProperty(ref burdenPhase, value); }
            public double BurdenVolts { get => burdenVolts; set => SetProperty(ref burdenVolts, value); }
            public double BurdenAmps { get => burdenAmps; set => SetProperty(ref burdenAmps, value); }
            public double BurdenMeasurement { get => burdenMeasurement; set => SetProperty(ref burdenMeasurement, value); }
            public double TotalBurden { get => totalBurden; set => SetProperty(ref totalBurden, value); }

        }
    }
}
