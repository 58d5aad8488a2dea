/*
 * Turns a customer-load test, or one or more demand intervals, into report-ready values. It copies
 * record header fields, rounds registration and pulse figures to DecimalPlaces, and chooses
 * between two MeterData forms depending on whether the meter has an asset. It then builds
 * per-phase data rows and renders diagrams to byte arrays. Each constructor reads everything it
 * needs from the test entities, so nothing has to be called after construction. GetVec converts
 * each stored magnitude/phase pair into the Vector2 form the vector diagram generator takes.
 */
using Tordenia.Drawing.VectorDiagram;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Extensions;
using ObveDex.Model;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using Tordenia.FastReport.ReportData.DataContainers;
using Tordenia.Zera;
using ObveDex.Data.Common;
using System.Numerics;

namespace Tordenia.FastReport.ReportData {

	public class CustomerLoad_ReportData : Meter_Test {
		#region Constructor

		/// <summary>
		/// Only the single-interval constructor sets this, from IntervalIndex; the other
		/// constructors leave it at 0.
		/// </summary>
		public int Interval { get; set; }

		/// <summary>
		/// These hold rendered image bytes. They stay null when the test is null, when the matching
		/// harmonic or waveform file is absent, or for data built from a sequence of intervals,
		/// which renders no diagrams.
		/// </summary>
		public byte[] VectorDiagram { get; set; }
		public byte[] HarmonicDiagram_A { get; set; }
		public byte[] HarmonicDiagram_C { get; set; }
		public byte[] HarmonicDiagram_B { get; set; }
		public byte[] WaveformDiagram_A { get; set; }
		public byte[] WaveformDiagram_B { get; set; }
		public byte[] WaveformDiagram_C { get; set; }

		/// <summary>
		/// Both lists start empty, so each constructor can append without creating them first, and
		/// an early return leaves them empty rather than null.
		/// </summary>
		public List<TestDataRow> TestDataRows { get; set; } = [];

		public List<PowerDataRow> PowerDataRows { get; set; } = [];

		/// <summary>
		/// A null test returns at once, so every field keeps its default: empty lists and null
		/// diagrams.
		/// </summary>
		public CustomerLoad_ReportData(CustomerLoadTest clTest, IVectorDiagramGenerator vectorGenerator) {
			if(clTest == null)
				return;

			// The cast makes the read use PercentRegistration as declared on MeterTest.
			PercentRegistration = ((MeterTest)clTest).PercentRegistration.MeasurementRound(DecimalPlaces);
			TestDate = clTest.Created.LocalDateTime.ToString(DATE_TIME_FORMAT);

			Comment = clTest.MasterTestRecord.Comment;
			Tech1 = clTest.MasterTestRecord.Technician1;
			Tech2 = clTest.MasterTestRecord.Technician2;
			SystemID = clTest.MasterTestRecord.AnalyzerSerial;

			SiteData = new SiteData(clTest.MasterTestRecord.SiteVersion);
			// With an asset, the meter is described by asset, serial and meter number; otherwise
			// by the meter form id and this test's Kt.
			MeterData = clTest.MasterTestRecord.SiteVersion.Meter.Asset != null ? new MeterData(clTest.MasterTestRecord.SiteVersion.Meter.Asset, clTest.MasterTestRecord.SiteVersion.Meter.Serial, clTest.MasterTestRecord.SiteVersion.MeterNumber) :
																																						new MeterData(clTest.MasterTestRecord.SiteVersion.MeterForm.Id.ToString(), clTest.Kt, clTest.MasterTestRecord.SiteVersion.Meter.Serial, clTest.MasterTestRecord.SiteVersion.MeterNumber);

			// The loop counter 0, 1 and 2 is cast to PhaseIndex, giving one PowerDataRow and one
			// TestDataRow per phase, appended in phase order.
			for (byte p = 0; p < 3; p++) {
				PowerDataRow row = new(clTest, (PhaseIndex)p);
				PowerDataRows?.Add(row);

				TestDataRow testData = new(clTest, (PhaseIndex)p);
				TestDataRows?.Add(testData);
			}


			// Both sets are filled from the service description's voltage and current labels.
			// Their per-phase flags then decide which vectors the diagram shows.
			PhaseValueSet<bool> voltageVecVisibility = new(),
					currentVecVisibility = new();

			clTest.MasterTestRecord.SiteVersion.ServiceDescription.MeterVoltageLabels.SetVectorVisibility(voltageVecVisibility);
			clTest.MasterTestRecord.SiteVersion.ServiceDescription.MeterCurrentLabels.SetVectorVisibility(currentVecVisibility);


			// The diagram takes three voltage vectors, then three current vectors, the fixed value
			// 505, and then six visibility flags in the same phase order.
			VectorDiagram = vectorGenerator.DrawVectorToByteArray(
											GetVec(clTest.Voltage.Phase1),
											GetVec(clTest.Voltage.Phase2),
											GetVec(clTest.Voltage.Phase3),
											GetVec(clTest.Current.Phase1),
											GetVec(clTest.Current.Phase2),
											GetVec(clTest.Current.Phase3),
											505,
											voltageVecVisibility[PhaseIndex.Phase1], 	voltageVecVisibility[PhaseIndex.Phase2], 	voltageVecVisibility[PhaseIndex.Phase3], //Should we display?
											currentVecVisibility[PhaseIndex.Phase1], 	currentVecVisibility[PhaseIndex.Phase2], 	currentVecVisibility[PhaseIndex.Phase3]);

			PulsesActual = clTest.PulsesActual.MeasurementRound(DecimalPlaces);
			PulsesExpected = clTest.PulsesExpected.MeasurementRound(DecimalPlaces);

			if(clTest.HarmonicFile != null) {
				// The harmonic file is rendered at 640 by 360 and split into one image per phase.
				PhaseMapping<byte[]> harmonicDiagrams = WaveformHarmonicService.GetHarmonicGraph(clTest.HarmonicFile, 640, 360);

				HarmonicDiagram_A = harmonicDiagrams.A_Phase;
				HarmonicDiagram_B = harmonicDiagrams.B_Phase;
				HarmonicDiagram_C = harmonicDiagrams.C_Phase;
			}

			if(clTest.WaveformFile != null) {
				// The waveform file is rendered the same way as the harmonics, at 640 by 360 with
				// one image per phase.
				PhaseMapping<byte[]> WaveformDiagrams = WaveformHarmonicService.GetWaveformGraph(clTest.WaveformFile, 640, 360);

				WaveformDiagram_A = WaveformDiagrams.A_Phase;
				WaveformDiagram_B = WaveformDiagrams.B_Phase;
				WaveformDiagram_C = WaveformDiagrams.C_Phase;
			}
		}

		/// <summary>
		/// Unlike the CustomerLoadTest constructor, this one has no null check and renders no
		/// harmonic or waveform diagrams. It also adds a single row of each kind, built without a
		/// phase index.
		/// </summary>
		public CustomerLoad_ReportData(CustomerDemandIntervalTest clTest, IVectorDiagramGenerator vectorDiagramGenerator) {
			PercentRegistration = clTest.PercentRegistration.MeasurementRound(DecimalPlaces);
			TestDate = clTest.Created.LocalDateTime.ToString(DATE_TIME_FORMAT);

			Comment = clTest.MasterTestRecord.Comment;
			Tech1 = clTest.MasterTestRecord.Technician1;
			Tech2 = clTest.MasterTestRecord.Technician2;
			SystemID = clTest.MasterTestRecord.AnalyzerSerial;

			SiteData = new SiteData(clTest.MasterTestRecord.SiteVersion);
			MeterData = clTest.MasterTestRecord.SiteVersion.Meter.Asset != null ? new MeterData(clTest.MasterTestRecord.SiteVersion.Meter.Asset, clTest.MasterTestRecord.SiteVersion.Meter.Serial, clTest.MasterTestRecord.SiteVersion.MeterNumber) :
																																						new MeterData(clTest.MasterTestRecord.SiteVersion.MeterForm.Id.ToString(), clTest.Kt, clTest.MasterTestRecord.SiteVersion.Meter.Serial, clTest.MasterTestRecord.SiteVersion.MeterNumber);

			PulsesActual = clTest.PulsesActual.MeasurementRound(DecimalPlaces);
			PulsesExpected = clTest.PulsesExpected.MeasurementRound(DecimalPlaces);

			PowerDataRow row = new(clTest);
			PowerDataRows?.Add(row);

			TestDataRow testData = new(clTest);
			TestDataRows?.Add(testData);

			PhaseValueSet<bool> voltageVecVisibility = new PhaseValueSet<bool>(),
					currentVecVisibility = new PhaseValueSet<bool>();

			clTest.MasterTestRecord.SiteVersion.ServiceDescription.MeterVoltageLabels.SetVectorVisibility(voltageVecVisibility);
			clTest.MasterTestRecord.SiteVersion.ServiceDescription.MeterCurrentLabels.SetVectorVisibility(currentVecVisibility);

			VectorDiagram = vectorDiagramGenerator.DrawVectorToByteArray(
											GetVec(clTest.Voltage.Phase1),
											GetVec(clTest.Voltage.Phase2),
											GetVec(clTest.Voltage.Phase3),
											GetVec(clTest.Current.Phase1),
											GetVec(clTest.Current.Phase2),
											GetVec(clTest.Current.Phase3),
											505,
											voltageVecVisibility[PhaseIndex.Phase1], 	voltageVecVisibility[PhaseIndex.Phase2], 	voltageVecVisibility[PhaseIndex.Phase3], //Should we display?
											currentVecVisibility[PhaseIndex.Phase1], 	currentVecVisibility[PhaseIndex.Phase2], 	currentVecVisibility[PhaseIndex.Phase3]);

			Interval = clTest.IntervalIndex;
		}

		/// <summary>
		/// Builds combined data for a run of intervals. Header fields come from the first interval,
		/// while registration and pulses are averaged. For example, intervals at 99.8 and 100.2
		/// percent give 100.0 before rounding. An empty sequence returns early with every field at
		/// its default.
		/// </summary>
		public CustomerLoad_ReportData(IEnumerable<CustomerDemandIntervalTest> tests, IVectorDiagramGenerator vectorDiagramGenerator) {
			if(tests.Count() <= 0)
				return;

			PercentRegistration = tests.Average(c => ((MeterTest)c).PercentRegistration).MeasurementRound(DecimalPlaces);
			// The date is taken from the first interval in the sequence's order, converted to
			// local time.
			TestDate = tests.First().Created.LocalDateTime.ToString(DATE_TIME_FORMAT);

			Comment = tests.First().MasterTestRecord.Comment;
			Tech1 = tests.First().MasterTestRecord.Technician1;
			Tech2 = tests.First().MasterTestRecord.Technician2;
			SystemID = tests.First().MasterTestRecord.AnalyzerSerial;

			SiteData = new SiteData(tests.First().MasterTestRecord.SiteVersion);
			// Without an asset, Kt comes from the site version's ManualKt when that is set, and
			// otherwise from the first interval's Kt.
			MeterData = tests.First().MasterTestRecord.SiteVersion.Meter.Asset != null ? new MeterData(tests.First().MasterTestRecord.SiteVersion.Meter.Asset, tests.First().MasterTestRecord.SiteVersion.Meter.Serial, tests.First().MasterTestRecord.SiteVersion.MeterNumber) :
																																						new MeterData(tests.First().MasterTestRecord.SiteVersion.MeterForm.Id.ToString(), tests.First().MasterTestRecord.SiteVersion.ManualKt ?? tests.First().Kt, tests.First().MasterTestRecord.SiteVersion.Meter.Serial, tests.First().MasterTestRecord.SiteVersion.MeterNumber);

			// Each of the three phase rows is built from the whole sequence. No PowerDataRows or
			// vector diagram are produced here.
			for(byte p = 0; p < 3; p++) {
				TestDataRow testData = new(tests, (PhaseIndex)p);
				TestDataRows?.Add(testData);
			}

			PhaseValueSet<bool> voltageVecVisibility = new(),
					currentVecVisibility = new();

			tests.First().MasterTestRecord.SiteVersion.ServiceDescription.MeterVoltageLabels.SetVectorVisibility(voltageVecVisibility);
			tests.First().MasterTestRecord.SiteVersion.ServiceDescription.MeterCurrentLabels.SetVectorVisibility(currentVecVisibility);


			// The total test time is the sum of all interval durations in milliseconds, formatted
			// by TimeSpan. For example, two 15-minute intervals give "00:30:00".
			TestTime = TimeSpan.FromMilliseconds(tests.Sum(c => c.TestTime.TotalMilliseconds)).ToString();
			PulsesActual = tests.Average(c => c.PulsesActual).MeasurementRound(DecimalPlaces);
			PulsesExpected = tests.Average(c => c.PulsesExpected).MeasurementRound(DecimalPlaces);
		}
		#endregion
		#region Helper methods

		/// <summary>
		/// Phase becomes X and magnitude becomes Y, and both are narrowed to float.
		/// </summary>
		private Vector2 GetVec(DbMagPhase magPhase) => new((float)magPhase.Phase, (float)magPhase.Magnitude);

		#endregion
	}

}
