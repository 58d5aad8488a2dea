/*
 * Flattens one meter field test into a single fixed-layout record that CsvHelper writes as one CSV
 * row, with columns ordered by each property's Index, and Newtonsoft.Json writes as one object
 * keyed by property name. The columns come in bands: site and meter identity, the main test's
 * readings, three suffixed test sections that repeat those readings and add drive settings, then
 * per-phase current and voltage transformer details and their burden measurements. Every column
 * except the watt-hour, volt-ampere-hour and var-hour columns is stored exactly as the caller set
 * it. Those energy columns are read-only and are evaluated when the writer reads them, so callers
 * only need to fill the settable properties before exporting.
 */
using Newtonsoft.Json;

using System;
using CsvHelper.Configuration.Attributes;

namespace Zaldefen.Products.Tordenia.PmRemote.Models.Utils.Csv.Export.TestData
{
    /// <summary>
    /// A plain mutable record with no constructor and no validation, so any property the caller
    /// never sets is exported with its type's default. Column position is part of the export
    /// format. Index values run contiguously from 0 to 478 with no gaps or repeats, so adding a
    /// property in the middle means renumbering every later column, and every later value then
    /// moves to a different position for whoever reads the CSV.
    /// </summary>
    public class SiteVisitRecord
    {
        /// <summary>
        /// A non-nullable long, so a record whose id was never assigned exports 0, and that can't
        /// be told apart from a real id of 0.
        /// </summary>
        [Index(0)]
        [JsonProperty] public long TestId { get; set; }
        /// <summary>
        /// DateTimeOffset is a value type, so an unset test date exports default(DateTimeOffset)
        /// instead of an empty cell. The value carries its own UTC offset, so the moment it names
        /// doesn't depend on the time zone of the machine writing the file.
        /// </summary>
        [Index(1)]
        [JsonProperty]
        public DateTimeOffset TestDate { get; set; }
        /// <summary>
        /// String columns left null come out as an empty CSV field and as a JSON null, because both
        /// libraries include nulls by default. Nothing here trims, checks or normalises the text.
        /// </summary>
        [Index(2)]
        [JsonProperty]
        public string SiteId { get; set; }
        [Index(3)]
        [JsonProperty]
        public string AnalyzerSerial { get; set; }
        /// <summary>
        /// Stored independently of TestDate. Nothing in the record compares the two dates, so a
        /// calibration date later than the test date is exported without complaint.
        /// </summary>
        [Index(4)]
        [JsonProperty]
        public DateTimeOffset AnalyzerCalibrationDate { get; set; }
        [Index(5)]
        [JsonProperty]
        public string AccountNumber { get; set; }
        [Index(6)]
        [JsonProperty]
        public string Customer { get; set; }
        [Index(7)]
        [JsonProperty]
        public string AddressLine1 { get; set; }
        [Index(8)]
        [JsonProperty]
        public string AddressLine2 { get; set; }
        [Index(9)]
        [JsonProperty]
        public string City { get; set; }
        [Index(10)]
        [JsonProperty]
        public string State { get; set; }
        [Index(11)]
        [JsonProperty]
        public string Zip { get; set; }
        [Index(12)]
        [JsonProperty]
        public string Country { get; set; }
        /// <summary>
        /// There are exactly two technician slots. A third name has no column unless a new property
        /// is added at the end of the index range.
        /// </summary>
        [Index(13)]
        [JsonProperty]
        public string Technician1 { get; set; }
        [Index(14)]
        [JsonProperty]
        public string Technician2 { get; set; }
        /// <summary>
        /// Free text. CsvHelper quotes any field that contains the delimiter, a quote or a line
        /// break, so commas and newlines in a comment don't split the row.
        /// </summary>
        [Index(15)]
        [JsonProperty]
        public string Comment { get; set; }
        /// <summary>
        /// MeterForm, ServiceType and Service appear only for the main test. The three suffixed
        /// sections begin their copies at MeterManufacturer, so these three values describe the
        /// whole site.
        /// </summary>
        [Index(16)]
        [JsonProperty]
        public string MeterForm { get; set; }
        [Index(17)]
        [JsonProperty]
        public string ServiceType { get; set; }
        [Index(18)]
        [JsonProperty]
        public string Service { get; set; }
        [Index(19)]
        [JsonProperty]
        public string MeterManufacturer { get; set; }
        [Index(20)]
        [JsonProperty]
        public string MeterModel { get; set; }
        /// <summary>
        /// Nullable, so "not entered" (empty cell, JSON null) stays distinct from an entered 0.
        /// Nothing links this to TestKt below, so the two may differ and are exported as given.
        /// </summary>
        [Index(21)]
        [JsonProperty]
        public double? MeterKt { get; set; }
        [Index(22)]
        [JsonProperty]
        public string MeterSerial { get; set; }
        /// <summary>
        /// Stored, not worked out here from PulsesActual and PulsesExpected. A caller that changes
        /// the pulse counts must also update this value itself, or the row will carry numbers that
        /// disagree.
        /// </summary>
        [Index(23)]
        [JsonProperty]
        public double? PercentRegistration { get; set; }
        /// <summary>
        /// Non-nullable, so an unset result exports false and reads the same as a recorded failure.
        /// </summary>
        [Index(24)]
        [JsonProperty]
        public bool Passed { get; set; }
        /// <summary>
        /// Same default rule as TestDate. No check ties Finished to TestDate plus Duration.
        /// </summary>
        [Index(25)]
        [JsonProperty]
        public DateTimeOffset Finished { get; set; }
        /// <summary>
        /// The main test's Wh, VAh and VARh columns multiply their power reading by this value's
        /// TotalHours, a fractional count of hours. For example, 01:30:00 gives 1.5 and 00:20:00
        /// gives about 0.3333. A zero duration turns every such energy into 0, and a negative
        /// TimeSpan flips the sign of each one.
        /// </summary>
        [Index(26)]
        [JsonProperty]
        public TimeSpan Duration { get; set; }
        /// <summary>
        /// Exported as stored. No energy column reads TestTime, so changing it leaves every derived
        /// value unchanged.
        /// </summary>
        [Index(27)]
        [JsonProperty]
        public TimeSpan TestTime { get; set; }

        /// <summary>
        /// A free-form string with no enum or list check. Whatever text the caller supplies goes
        /// straight into the CSV cell and the JSON value.
        /// </summary>
        [Index(28)]
        [JsonProperty]
        public string EnergyMode { get; set; }
        /// <summary>
        /// Pulse counts are nullable doubles, so fractional counts survive export. Null means the
        /// count wasn't recorded, which is not the same as a count of zero.
        /// </summary>
        [Index(29)]
        [JsonProperty]
        public double? PulsesActual { get; set; }
        [Index(30)]
        [JsonProperty]
        public double? PulsesExpected { get; set; }
        /// <summary>
        /// The test-side constant is kept separately from MeterKt. The record neither derives one
        /// from the other nor uses either in any computed column.
        /// </summary>
        [Index(31)]
        [JsonProperty]
        public double? TestKt { get; set; }
        /// <summary>
        /// Per-phase readings use the suffixes a, b and c. Each is nullable on its own, so a
        /// reading that wasn't taken on one phase exports empty while the other phases still export
        /// their values.
        /// </summary>
        [Index(32)]
        [JsonProperty]
        public double? VaRms { get; set; }
        [Index(33)]
        [JsonProperty]
        public double? VbRms { get; set; }
        [Index(34)]
        [JsonProperty]
        public double? VcRms { get; set; }
        /// <summary>
        /// Phase angles are stored as given. There is no wrapping into a fixed range and no degree
        /// or radian conversion, so the unit is whatever the caller used.
        /// </summary>
        [Index(35)]
        [JsonProperty]
        public double? VaPhase { get; set; }
        [Index(36)]
        [JsonProperty]
        public double? VbPhase { get; set; }
        [Index(37)]
        [JsonProperty]
        public double? VcPhase { get; set; }
        /// <summary>
        /// Vn and VSys are stored values, not computed from the per-phase readings. They can
        /// disagree with Va, Vb and Vc without the record noticing.
        /// </summary>
        [Index(38)]
        [JsonProperty]
        public double? Vn { get; set; }
        [Index(39)]
        [JsonProperty]
        public double? VSys { get; set; }

        /// <summary>
        /// Currents follow the same a, b, c and nullable pattern as the voltages. Each column is
        /// independent, and none is scaled by a transformer ratio here.
        /// </summary>
        [Index(40)]
        [JsonProperty]
        public double? IaRms { get; set; }
        [Index(41)]
        [JsonProperty]
        public double? IbRms { get; set; }
        [Index(42)]
        [JsonProperty]
        public double? IcRms { get; set; }
        [Index(43)]
        [JsonProperty]
        public double? IaPhase { get; set; }
        [Index(44)]
        [JsonProperty]
        public double? IbPhase { get; set; }
        [Index(45)]
        [JsonProperty]
        public double? IcPhase { get; set; }
        /// <summary>
        /// The neutral current is taken as supplied. It isn't computed from the phase currents or
        /// their angles.
        /// </summary>
        [Index(46)]
        [JsonProperty]
        public double? In { get; set; }
        [Index(47)]
        [JsonProperty]
        public double? ISys { get; set; }

        /// <summary>
        /// Power factors are stored without any range check. They are also not checked against the
        /// matching W and VA readings.
        /// </summary>
        [Index(48)]
        [JsonProperty]
        public double? PFa { get; set; }
        [Index(49)]
        [JsonProperty]
        public double? PFb { get; set; }
        [Index(50)]
        [JsonProperty]
        public double? PFc { get; set; }
        [Index(51)]
        [JsonProperty]
        public double? PFSys { get; set; }

        /// <summary>
        /// These average-power readings feed the derived Wh columns below. A null here makes the
        /// matching Wh column null too.
        /// </summary>
        [Index(52)]
        [JsonProperty]
        public double? Wa { get; set; }
        [Index(53)]
        [JsonProperty]
        public double? Wb { get; set; }
        [Index(54)]
        [JsonProperty]
        public double? Wc { get; set; }
        /// <summary>
        /// WhSys multiplies this stored value, not the sum of Wa, Wb and Wc. If WSys doesn't equal
        /// the per-phase sum, the system energy won't equal the sum of the per-phase energies
        /// either.
        /// </summary>
        [Index(55)]
        [JsonProperty]
        public double? WSys { get; set; }
        /// <summary>
        /// Read-only and recomputed on every read, so the value written always reflects the current
        /// Wa and Duration, and JSON deserialisation has no setter to assign. Multiplying a double
        /// by a double? uses lifted arithmetic. A null Wa gives a null result. For example, Wa =
        /// 1500 with Duration 00:20:00 gives 0.3333 × 1500 = 500 Wh.
        /// </summary>
        [Index(56)]
        [JsonProperty]
        public double? Wha => (Duration.TotalHours * Wa);
        /// <summary>
        /// Same rule for phase b. All phases and the system total share the one Duration, so the
        /// per-phase energies keep the same ratios as the per-phase powers.
        /// </summary>
        [Index(57)]
        [JsonProperty]
        public double? Whb => (Duration.TotalHours * Wb);
        [Index(58)]
        [JsonProperty]
        public double? Whc => (Duration.TotalHours * Wc);
        /// <summary>
        /// For example, WSys = 4500 over 00:20:00 gives 1500 Wh. It is null when WSys is null, even
        /// if every per-phase value is present.
        /// </summary>
        [Index(59)]
        [JsonProperty]
        public double? WhSys => (Duration.TotalHours * WSys);

        /// <summary>
        /// Apparent-power readings follow the same pattern as watts and feed the VAh columns below.
        /// A null reading makes the matching VAh column null.
        /// </summary>
        [Index(60)]
        [JsonProperty]
        public double? VAa { get; set; }
        [Index(61)]
        [JsonProperty]
        public double? VAb { get; set; }
        [Index(62)]
        [JsonProperty]
        public double? VAc { get; set; }
        [Index(63)]
        [JsonProperty]
        public double? VASys { get; set; }
        /// <summary>
        /// Uses the same lifted multiplication as the Wh columns. For example, VAa = 2000 over
        /// 01:30:00 gives 2000 × 1.5 = 3000 VAh. Nothing requires VAha to be at least Wha.
        /// </summary>
        [Index(64)]
        [JsonProperty]
        public double? VAha => (Duration.TotalHours * VAa);
        [Index(65)]
        [JsonProperty]
        public double? VAhb => (Duration.TotalHours * VAb);
        [Index(66)]
        [JsonProperty]
        public double? VAhc => (Duration.TotalHours * VAc);
        [Index(67)]
        [JsonProperty]
        public double? VAhSys => (Duration.TotalHours * VASys);

        /// <summary>
        /// Reactive-power readings are stored with whatever sign the caller gives. That sign passes
        /// unchanged into the VARh columns.
        /// </summary>
        [Index(68)]
        [JsonProperty]
        public double? VARa { get; set; }
        [Index(69)]
        [JsonProperty]
        public double? VARb { get; set; }
        [Index(70)]
        [JsonProperty]
        public double? VARc { get; set; }
        [Index(71)]
        [JsonProperty]
        public double? VARSys { get; set; }
        /// <summary>
        /// The sign of VARa carries through. For example, VARa = -400 over 00:30:00 gives -400 ×
        /// 0.5 = -200 VARh. A null reading gives null.
        /// </summary>
        [Index(72)]
        [JsonProperty]
        public double? VARha => (Duration.TotalHours * VARa);
        [Index(73)]
        [JsonProperty]
        public double? VARhb => (Duration.TotalHours * VARb);
        [Index(74)]
        [JsonProperty]
        public double? VARhc => (Duration.TotalHours * VARc);
        [Index(75)]
        [JsonProperty]
        public double? VARhSys => (Duration.TotalHours * VARSys);

        /// <summary>
        /// Harmonic-distortion readings for voltage and current are stored as given. There are no
        /// bounds and no unit conversion, so a percentage and a fraction would both pass through.
        /// </summary>
        [Index(76)]
        [JsonProperty]
        public double? VThda { get; set; }
        [Index(77)]
        [JsonProperty]
        public double? VThdb { get; set; }
        [Index(78)]
        [JsonProperty]
        public double? VThdc { get; set; }
        [Index(79)]
        [JsonProperty]
        public double? IThda { get; set; }
        [Index(80)]
        [JsonProperty]
        public double? IThdb { get; set; }
        [Index(81)]
        [JsonProperty]
        public double? IThdc { get; set; }
        /// <summary>
        /// Frequencies are kept per phase rather than as one value, so a differing reading on one
        /// phase is exported as is.
        /// </summary>
        [Index(82)]
        [JsonProperty]
        public double? FrequencyA { get; set; }
        [Index(83)]
        [JsonProperty]
        public double? FrequencyB { get; set; }
        [Index(84)]
        [JsonProperty]
        public double? FrequencyC { get; set; }

        // ----- Site LL Test ----
        [Index(85)]
        [JsonProperty]
        public string MeterManufacturer_Phantom_LL { get; set; }
        /// <summary>
        /// Each suffixed section repeats the main-test columns from MeterManufacturer through
        /// FrequencyC, then adds ten drive-setting columns. In this _Phantom_LL section each copied
        /// column sits 66 positions after its main-test column; for example, MeterKt moves from 21
        /// to 87. The section spans columns 85 to 160.
        /// </summary>
        [Index(86)]
        [JsonProperty]
        public string MeterModel_Phantom_LL { get; set; }
        [Index(87)]
        [JsonProperty]
        public double? MeterKt_Phantom_LL { get; set; }
        [Index(88)]
        [JsonProperty]
        public string MeterSerial_Phantom_LL { get; set; }
        [Index(89)]
        [JsonProperty]
        public double? PercentRegistration_Phantom_LL { get; set; }
        /// <summary>
        /// Same false-by-default rule as Passed. If nobody fills this section, it still exports
        /// false here rather than an empty cell.
        /// </summary>
        [Index(90)]
        [JsonProperty]
        public bool Passed_Phantom_LL { get; set; }
        [Index(91)]
        [JsonProperty]
        public DateTimeOffset Finished_Phantom_LL { get; set; }
        [Index(92)]
        [JsonProperty]
        public TimeSpan Duration_Phantom_LL { get; set; }
        [Index(93)]
        [JsonProperty]
        public TimeSpan TestTime_Phantom_LL { get; set; }

        [Index(94)]
        [JsonProperty]
        public string EnergyMode_Phantom_LL { get; set; }
        [Index(95)]
        [JsonProperty]
        public double? PulsesActual_Phantom_LL { get; set; }
        [Index(96)]
        [JsonProperty]
        public double? PulsesExpected_Phantom_LL { get; set; }
        [Index(97)]
        [JsonProperty]
        public double? TestKt_Phantom_LL { get; set; }
        [Index(98)]
        [JsonProperty]
        public double? VaRms_Phantom_LL { get; set; }
        [Index(99)]
        [JsonProperty]
        public double? VbRms_Phantom_LL { get; set; }
        [Index(100)]
        [JsonProperty]
        public double? VcRms_Phantom_LL { get; set; }
        [Index(101)]
        [JsonProperty]
        public double? VaPhase_Phantom_LL { get; set; }
        [Index(102)]
        [JsonProperty]
        public double? VbPhase_Phantom_LL { get; set; }
        [Index(103)]
        [JsonProperty]
        public double? VcPhase_Phantom_LL { get; set; }
        [Index(104)]
        [JsonProperty]
        public double? Vn_Phantom_LL { get; set; }
        [Index(105)]
        [JsonProperty]
        public double? VSys_Phantom_LL { get; set; }

        [Index(106)]
        [JsonProperty]
        public double? IaRms_Phantom_LL { get; set; }
        [Index(107)]
        [JsonProperty]
        public double? IbRms_Phantom_LL { get; set; }
        [Index(108)]
        [JsonProperty]
        public double? IcRms_Phantom_LL { get; set; }
        [Index(109)]
        [JsonProperty]
        public double? IaPhase_Phantom_LL { get; set; }
        [Index(110)]
        [JsonProperty]
        public double? IbPhase_Phantom_LL { get; set; }
        [Index(111)]
        [JsonProperty]
        public double? IcPhase_Phantom_LL { get; set; }
        [Index(112)]
        [JsonProperty]
        public double? In_Phantom_LL { get; set; }
        [Index(113)]
        [JsonProperty]
        public double? ISys_Phantom_LL { get; set; }

        [Index(114)]
        [JsonProperty]
        public double? PFa_Phantom_LL { get; set; }
        [Index(115)]
        [JsonProperty]
        public double? PFb_Phantom_LL { get; set; }
        [Index(116)]
        [JsonProperty]
        public double? PFc_Phantom_LL { get; set; }
        [Index(117)]
        [JsonProperty]
        public double? PFSys_Phantom_LL { get; set; }

        [Index(118)]
        [JsonProperty]
        public double? Wa_Phantom_LL { get; set; }
        [Index(119)]
        [JsonProperty]
        public double? Wb_Phantom_LL { get; set; }
        [Index(120)]
        [JsonProperty]
        public double? Wc_Phantom_LL { get; set; }
        [Index(121)]
        [JsonProperty]
        public double? WSys_Phantom_LL { get; set; }
        [Index(122)]
        [JsonProperty]
        public double? Wha_Phantom_LL => (Duration_Phantom_LL.TotalHours * Wa_Phantom_LL);
        [Index(123)]
        [JsonProperty]
        public double? Whb_Phantom_LL => (Duration_Phantom_LL.TotalHours * Wb_Phantom_LL);
        [Index(124)]
        [JsonProperty]
        public double? Whc_Phantom_LL => (Duration_Phantom_LL.TotalHours * Wc_Phantom_LL);
        [Index(125)]
        [JsonProperty]
        public double? WhSys_Phantom_LL => (Duration_Phantom_LL.TotalHours * WSys_Phantom_LL);

        [Index(126)]
        [JsonProperty]
        public double? VAa_Phantom_LL { get; set; }
        [Index(127)]
        [JsonProperty]
        public double? VAb_Phantom_LL { get; set; }
        [Index(128)]
        [JsonProperty]
        public double? VAc_Phantom_LL { get; set; }
        [Index(129)]
        [JsonProperty]
        public double? VASys_Phantom_LL { get; set; }
        [Index(130)]
        [JsonProperty]
        public double? VAha_Phantom_LL => (Duration_Phantom_LL.TotalHours * VAa_Phantom_LL);
        [Index(131)]
        [JsonProperty]
        public double? VAhb_Phantom_LL => (Duration_Phantom_LL.TotalHours * VAb_Phantom_LL);
        [Index(132)]
        [JsonProperty]
        public double? VAhc_Phantom_LL => (Duration_Phantom_LL.TotalHours * VAc_Phantom_LL);
        [Index(133)]
        [JsonProperty]
        public double? VAhSys_Phantom_LL => (Duration_Phantom_LL.TotalHours * VASys_Phantom_LL);

        [Index(134)]
        [JsonProperty]
        public double? VARa_Phantom_LL { get; set; }
        [Index(135)]
        [JsonProperty]
        public double? VARb_Phantom_LL { get; set; }
        [Index(136)]
        [JsonProperty]
        public double? VARc_Phantom_LL { get; set; }
        [Index(137)]
        [JsonProperty]
        public double? VARSys_Phantom_LL { get; set; }
        [Index(138)]
        [JsonProperty]
        public double? VARha_Phantom_LL => (Duration_Phantom_LL.TotalHours * VARa_Phantom_LL);
        [Index(139)]
        [JsonProperty]
        public double? VARhb_Phantom_LL => (Duration_Phantom_LL.TotalHours * VARb_Phantom_LL);
        [Index(140)]
        [JsonProperty]
        public double? VARhc_Phantom_LL => (Duration_Phantom_LL.TotalHours * VARc_Phantom_LL);
        [Index(141)]
        [JsonProperty]
        public double? VARhSys_Phantom_LL => (Duration_Phantom_LL.TotalHours * VARSys_Phantom_LL);

        [Index(142)]
        [JsonProperty]
        public double? VThda_Phantom_LL { get; set; }
        [Index(143)]
        [JsonProperty]
        public double? VThdb_Phantom_LL { get; set; }
        [Index(144)]
        [JsonProperty]
        public double? VThdc_Phantom_LL { get; set; }
        [Index(145)]
        [JsonProperty]
        public double? IThda_Phantom_LL { get; set; }
        [Index(146)]
        [JsonProperty]
        public double? IThdb_Phantom_LL { get; set; }
        [Index(147)]
        [JsonProperty]
        public double? IThdc_Phantom_LL { get; set; }
        [Index(148)]
        [JsonProperty]
        public double? FrequencyA_Phantom_LL { get; set; }
        [Index(149)]
        [JsonProperty]
        public double? FrequencyB_Phantom_LL { get; set; }
        [Index(150)]
        [JsonProperty]
        public double? FrequencyC_Phantom_LL { get; set; }


        /// <summary>
        /// The drive-setting fields exist only in the suffixed sections. TestGroupId and TestIndex
        /// are value types, so an unfilled section exports 0 for both.
        /// </summary>
        [Index(151)]
        [JsonProperty]
        public long TestGroupId_Phantom_LL { get; set; }
        [Index(152)]
        [JsonProperty]
        public int TestIndex_Phantom_LL { get; set; }
        /// <summary>
        /// Free text with no format rule. Label and Phases are written exactly as the caller set
        /// them.
        /// </summary>
        [Index(153)]
        [JsonProperty]
        public string Label_Phantom_LL { get; set; }
        [Index(154)]
        [JsonProperty]
        public string Phases_Phantom_LL { get; set; }
        /// <summary>
        /// The drive voltage, current and power factor are stored as set. Nothing compares them
        /// with the measured readings of the same section.
        /// </summary>
        [Index(155)]
        [JsonProperty]
        public double? DriveVoltage_Phantom_LL { get; set; }
        [Index(156)]
        [JsonProperty]
        public double? DriveCurrent_Phantom_LL { get; set; }
        [Index(157)]
        [JsonProperty]
        public double? DrivePowerFactor_Phantom_LL { get; set; }
        /// <summary>
        /// Kept as free text separate from DrivePowerFactor. No check ties the two together.
        /// </summary>
        [Index(158)]
        [JsonProperty]
        public string PfLeadLag_Phantom_LL { get; set; }
        [Index(159)]
        [JsonProperty]
        public string DriveRotation_Phantom_LL { get; set; }
        /// <summary>
        /// The CSV header and the JSON key both come from the property name, so this spelling is
        /// part of the output. Renaming the property changes the column header and the JSON key
        /// that downstream readers rely on.
        /// </summary>
        [Index(160)]
        [JsonProperty]
        public string DriveDeliverOrRecieve_Phantom_LL { get; set; }

        // ----- Site FL Test ----
        [Index(161)]
        [JsonProperty]
        public string MeterManufacturer_Phantom_FL { get; set; }
        /// <summary>
        /// The _Phantom_FL section has the same 76-column layout, shifted 76 columns after the
        /// _Phantom_LL section. For example, MeterModel moves from 86 to 162, and the section spans
        /// columns 161 to 236.
        /// </summary>
        [Index(162)]
        [JsonProperty]
        public string MeterModel_Phantom_FL { get; set; }
        [Index(163)]
        [JsonProperty]
        public double? MeterKt_Phantom_FL { get; set; }
        [Index(164)]
        [JsonProperty]
        public string MeterSerial_Phantom_FL { get; set; }
        [Index(165)]
        [JsonProperty]
        public double? PercentRegistration_Phantom_FL { get; set; }
        /// <summary>
        /// Each section has its own pass flag. Nothing combines the flags with Passed into an
        /// overall result.
        /// </summary>
        [Index(166)]
        [JsonProperty]
        public bool Passed_Phantom_FL { get; set; }
        [Index(167)]
        [JsonProperty]
        public DateTimeOffset Finished_Phantom_FL { get; set; }
        [Index(168)]
        [JsonProperty]
        public TimeSpan Duration_Phantom_FL { get; set; }
        [Index(169)]
        [JsonProperty]
        public TimeSpan TestTime_Phantom_FL { get; set; }

        [Index(170)]
        [JsonProperty]
        public string EnergyMode_Phantom_FL { get; set; }
        [Index(171)]
        [JsonProperty]
        public double? PulsesActual_Phantom_FL { get; set; }
        [Index(172)]
        [JsonProperty]
        public double? PulsesExpected_Phantom_FL { get; set; }
        [Index(173)]
        [JsonProperty]
        public double? TestKt_Phantom_FL { get; set; }
        [Index(174)]
        [JsonProperty]
        public double? VaRms_Phantom_FL { get; set; }
        [Index(175)]
        [JsonProperty]
        public double? VbRms_Phantom_FL { get; set; }
        [Index(176)]
        [JsonProperty]
        public double? VcRms_Phantom_FL { get; set; }
        [Index(177)]
        [JsonProperty]
        public double? VaPhase_Phantom_FL { get; set; }
        [Index(178)]
        [JsonProperty]
        public double? VbPhase_Phantom_FL { get; set; }
        [Index(179)]
        [JsonProperty]
        public double? VcPhase_Phantom_FL { get; set; }
        [Index(180)]
        [JsonProperty]
        public double? Vn_Phantom_FL { get; set; }
        [Index(181)]
        [JsonProperty]
        public double? VSys_Phantom_FL { get; set; }

        [Index(182)]
        [JsonProperty]
        public double? IaRms_Phantom_FL { get; set; }
        [Index(183)]
        [JsonProperty]
        public double? IbRms_Phantom_FL { get; set; }
        [Index(184)]
        [JsonProperty]
        public double? IcRms_Phantom_FL { get; set; }
        [Index(185)]
        [JsonProperty]
        public double? IaPhase_Phantom_FL { get; set; }
        [Index(186)]
        [JsonProperty]
        public double? IbPhase_Phantom_FL { get; set; }
        [Index(187)]
        [JsonProperty]
        public double? IcPhase_Phantom_FL { get; set; }
        [Index(188)]
        [JsonProperty]
        public double? In_Phantom_FL { get; set; }
        [Index(189)]
        [JsonProperty]
        public double? ISys_Phantom_FL { get; set; }

        [Index(190)]
        [JsonProperty]
        public double? PFa_Phantom_FL { get; set; }
        [Index(191)]
        [JsonProperty]
        public double? PFb_Phantom_FL { get; set; }
        [Index(192)]
        [JsonProperty]
        public double? PFc_Phantom_FL { get; set; }
        [Index(193)]
        [JsonProperty]
        public double? PFSys_Phantom_FL { get; set; }

        [Index(194)]
        [JsonProperty]
        public double? Wa_Phantom_FL { get; set; }
        [Index(195)]
        [JsonProperty]
        public double? Wb_Phantom_FL { get; set; }
        [Index(196)]
        [JsonProperty]
        public double? Wc_Phantom_FL { get; set; }
        [Index(197)]
        [JsonProperty]
        public double? WSys_Phantom_FL { get; set; }
        [Index(198)]
        [JsonProperty]
        public double? Wha_Phantom_FL => (Duration_Phantom_FL.TotalHours * Wa_Phantom_FL);
        [Index(199)]
        [JsonProperty]
        public double? Whb_Phantom_FL => (Duration_Phantom_FL.TotalHours * Wb_Phantom_FL);
        [Index(200)]
        [JsonProperty]
        public double? Whc_Phantom_FL => (Duration_Phantom_FL.TotalHours * Wc_Phantom_FL);
        [Index(201)]
        [JsonProperty]
        public double? WhSys_Phantom_FL => (Duration_Phantom_FL.TotalHours * WSys_Phantom_FL);

        [Index(202)]
        [JsonProperty]
        public double? VAa_Phantom_FL { get; set; }
        [Index(203)]
        [JsonProperty]
        public double? VAb_Phantom_FL { get; set; }
        [Index(204)]
        [JsonProperty]
        public double? VAc_Phantom_FL { get; set; }
        [Index(205)]
        [JsonProperty]
        public double? VASys_Phantom_FL { get; set; }
        [Index(206)]
        [JsonProperty]
        public double? VAha_Phantom_FL => (Duration_Phantom_FL.TotalHours * VAa_Phantom_FL);
        [Index(207)]
        [JsonProperty]
        public double? VAhb_Phantom_FL => (Duration_Phantom_FL.TotalHours * VAb_Phantom_FL);
        [Index(208)]
        [JsonProperty]
        public double? VAhc_Phantom_FL => (Duration_Phantom_FL.TotalHours * VAc_Phantom_FL);
        [Index(209)]
        [JsonProperty]
        public double? VAhSys_Phantom_FL => (Duration_Phantom_FL.TotalHours * VASys_Phantom_FL);

        [Index(210)]
        [JsonProperty]
        public double? VARa_Phantom_FL { get; set; }
        [Index(211)]
        [JsonProperty]
        public double? VARb_Phantom_FL { get; set; }
        [Index(212)]
        [JsonProperty]
        public double? VARc_Phantom_FL { get; set; }
        [Index(213)]
        [JsonProperty]
        public double? VARSys_Phantom_FL { get; set; }
        [Index(214)]
        [JsonProperty]
        public double? VARha_Phantom_FL => (Duration_Phantom_FL.TotalHours * VARa_Phantom_FL);
        [Index(215)]
        [JsonProperty]
        public double? VARhb_Phantom_FL => (Duration_Phantom_FL.TotalHours * VARb_Phantom_FL);
        [Index(216)]
        [JsonProperty]
        public double? VARhc_Phantom_FL => (Duration_Phantom_FL.TotalHours * VARc_Phantom_FL);
        [Index(217)]
        [JsonProperty]
        public double? VARhSys_Phantom_FL => (Duration_Phantom_FL.TotalHours * VARSys_Phantom_FL);

        [Index(218)]
        [JsonProperty]
        public double? VThda_Phantom_FL { get; set; }
        [Index(219)]
        [JsonProperty]
        public double? VThdb_Phantom_FL { get; set; }
        [Index(220)]
        [JsonProperty]
        public double? VThdc_Phantom_FL { get; set; }
        [Index(221)]
        [JsonProperty]
        public double? IThda_Phantom_FL { get; set; }
        [Index(222)]
        [JsonProperty]
        public double? IThdb_Phantom_FL { get; set; }
        [Index(223)]
        [JsonProperty]
        public double? IThdc_Phantom_FL { get; set; }
        [Index(224)]
        [JsonProperty]
        public double? FrequencyA_Phantom_FL { get; set; }
        [Index(225)]
        [JsonProperty]
        public double? FrequencyB_Phantom_FL { get; set; }
        [Index(226)]
        [JsonProperty]
        public double? FrequencyC_Phantom_FL { get; set; }

        /// <summary>
        /// Each section carries its own group id. The record doesn't require the three sections to
        /// share one.
        /// </summary>
        [Index(227)]
        [JsonProperty]
        public long TestGroupId_Phantom_FL { get; set; }
        [Index(228)]
        [JsonProperty]
        public int TestIndex_Phantom_FL { get; set; }
        [Index(229)]
        [JsonProperty]
        public string Label_Phantom_FL { get; set; }
        [Index(230)]
        [JsonProperty]
        public string Phases_Phantom_FL { get; set; }
        [Index(231)]
        [JsonProperty]
        public double? DriveVoltage_Phantom_FL { get; set; }
        [Index(232)]
        [JsonProperty]
        public double? DriveCurrent_Phantom_FL { get; set; }
        [Index(233)]
        [JsonProperty]
        public double? DrivePowerFactor_Phantom_FL { get; set; }
        [Index(234)]
        [JsonProperty]
        public string PfLeadLag_Phantom_FL { get; set; }
        [Index(235)]
        [JsonProperty]
        public string DriveRotation_Phantom_FL { get; set; }
        [Index(236)]
        [JsonProperty]
        public string DriveDeliverOrRecieve_Phantom_FL { get; set; }

        // ----- Site PF Test ----
        [Index(237)]
        [JsonProperty]
        public string MeterManufacturer_Phantom_PF { get; set; }
        /// <summary>
        /// The _Phantom_PF section is the third copy of the layout, 152 columns after the
        /// _Phantom_LL section. For example, MeterModel sits at 238, and the section spans columns
        /// 237 to 312.
        /// </summary>
        [Index(238)]
        [JsonProperty]
        public string MeterModel_Phantom_PF { get; set; }
        [Index(239)]
        [JsonProperty]
        public double? MeterKt_Phantom_PF { get; set; }
        [Index(240)]
        [JsonProperty]
        public string MeterSerial_Phantom_PF { get; set; }
        [Index(241)]
        [JsonProperty]
        public double? PercentRegistration_Phantom_PF { get; set; }
        [Index(242)]
        [JsonProperty]
        public bool Passed_Phantom_PF { get; set; }
        [Index(243)]
        [JsonProperty]
        public DateTimeOffset Finished_Phantom_PF { get; set; }
        [Index(244)]
        [JsonProperty]
        public TimeSpan Duration_Phantom_PF { get; set; }
        [Index(245)]
        [JsonProperty]
        public TimeSpan TestTime_Phantom_PF { get; set; }

        [Index(246)]
        [JsonProperty]
        public string EnergyMode_Phantom_PF { get; set; }
        [Index(247)]
        [JsonProperty]
        public double? PulsesActual_Phantom_PF { get; set; }
        [Index(248)]
        [JsonProperty]
        public double? PulsesExpected_Phantom_PF { get; set; }
        [Index(249)]
        [JsonProperty]
        public double? TestKt_Phantom_PF { get; set; }
        [Index(250)]
        [JsonProperty]
        public double? VaRms_Phantom_PF { get; set; }
        [Index(251)]
        [JsonProperty]
        public double? VbRms_Phantom_PF { get; set; }
        [Index(252)]
        [JsonProperty]
        public double? VcRms_Phantom_PF { get; set; }
        [Index(253)]
        [JsonProperty]
        public double? VaPhase_Phantom_PF { get; set; }
        [Index(254)]
        [JsonProperty]
        public double? VbPhase_Phantom_PF { get; set; }
        [Index(255)]
        [JsonProperty]
        public double? VcPhase_Phantom_PF { get; set; }
        [Index(256)]
        [JsonProperty]
        public double? Vn_Phantom_PF { get; set; }
        [Index(257)]
        [JsonProperty]
        public double? VSys_Phantom_PF { get; set; }

        [Index(258)]
        [JsonProperty]
        public double? IaRms_Phantom_PF { get; set; }
        [Index(259)]
        [JsonProperty]
        public double? IbRms_Phantom_PF { get; set; }
        [Index(260)]
        [JsonProperty]
        public double? IcRms_Phantom_PF { get; set; }
        [Index(261)]
        [JsonProperty]
        public double? IaPhase_Phantom_PF { get; set; }
        [Index(262)]
        [JsonProperty]
        public double? IbPhase_Phantom_PF { get; set; }
        [Index(263)]
        [JsonProperty]
        public double? IcPhase_Phantom_PF { get; set; }
        [Index(264)]
        [JsonProperty]
        public double? In_Phantom_PF { get; set; }
        [Index(265)]
        [JsonProperty]
        public double? ISys_Phantom_PF { get; set; }

        [Index(266)]
        [JsonProperty]
        public double? PFa_Phantom_PF { get; set; }
        [Index(267)]
        [JsonProperty]
        public double? PFb_Phantom_PF { get; set; }
        [Index(268)]
        [JsonProperty]
        public double? PFc_Phantom_PF { get; set; }
        [Index(269)]
        [JsonProperty]
        public double? PFSys_Phantom_PF { get; set; }

        [Index(270)]
        [JsonProperty]
        public double? Wa_Phantom_PF { get; set; }
        [Index(271)]
        [JsonProperty]
        public double? Wb_Phantom_PF { get; set; }
        [Index(272)]
        [JsonProperty]
        public double? Wc_Phantom_PF { get; set; }
        [Index(273)]
        [JsonProperty]
        public double? WSys_Phantom_PF { get; set; }
        [Index(274)]
        [JsonProperty]
        public double? Wha_Phantom_PF => (Duration_Phantom_PF.TotalHours * Wa_Phantom_PF);
        [Index(275)]
        [JsonProperty]
        public double? Whb_Phantom_PF => (Duration_Phantom_PF.TotalHours * Wb_Phantom_PF);
        [Index(276)]
        [JsonProperty]
        public double? Whc_Phantom_PF => (Duration_Phantom_PF.TotalHours * Wc_Phantom_PF);
        [Index(277)]
        [JsonProperty]
        public double? WhSys_Phantom_PF => (Duration_Phantom_PF.TotalHours * WSys_Phantom_PF);

        [Index(278)]
        [JsonProperty]
        public double? VAa_Phantom_PF { get; set; }
        [Index(279)]
        [JsonProperty]
        public double? VAb_Phantom_PF { get; set; }
        [Index(280)]
        [JsonProperty]
        public double? VAc_Phantom_PF { get; set; }
        [Index(281)]
        [JsonProperty]
        public double? VASys_Phantom_PF { get; set; }
        [Index(282)]
        [JsonProperty]
        public double? VAha_Phantom_PF => (Duration_Phantom_PF.TotalHours * VAa_Phantom_PF);
        [Index(283)]
        [JsonProperty]
        public double? VAhb_Phantom_PF => (Duration_Phantom_PF.TotalHours * VAb_Phantom_PF);
        [Index(284)]
        [JsonProperty]
        public double? VAhc_Phantom_PF => (Duration_Phantom_PF.TotalHours * VAc_Phantom_PF);
        [Index(285)]
        [JsonProperty]
        public double? VAhSys_Phantom_PF => (Duration_Phantom_PF.TotalHours * VASys_Phantom_PF);

        [Index(286)]
        [JsonProperty]
        public double? VARa_Phantom_PF { get; set; }
        [Index(287)]
        [JsonProperty]
        public double? VARb_Phantom_PF { get; set; }
        [Index(288)]
        [JsonProperty]
        public double? VARc_Phantom_PF { get; set; }
        [Index(289)]
        [JsonProperty]
        public double? VARSys_Phantom_PF { get; set; }
        [Index(290)]
        [JsonProperty]
        public double? VARha_Phantom_PF => (Duration_Phantom_PF.TotalHours * VARa_Phantom_PF);
        [Index(291)]
        [JsonProperty]
        public double? VARhb_Phantom_PF => (Duration_Phantom_PF.TotalHours * VARb_Phantom_PF);
        [Index(292)]
        [JsonProperty]
        public double? VARhc_Phantom_PF => (Duration_Phantom_PF.TotalHours * VARc_Phantom_PF);
        [Index(293)]
        [JsonProperty]
        public double? VARhSys_Phantom_PF => (Duration_Phantom_PF.TotalHours * VARSys_Phantom_PF);

        [Index(294)]
        [JsonProperty]
        public double? VThda_Phantom_PF { get; set; }
        [Index(295)]
        [JsonProperty]
        public double? VThdb_Phantom_PF { get; set; }
        [Index(296)]
        [JsonProperty]
        public double? VThdc_Phantom_PF { get; set; }
        [Index(297)]
        [JsonProperty]
        public double? IThda_Phantom_PF { get; set; }
        [Index(298)]
        [JsonProperty]
        public double? IThdb_Phantom_PF { get; set; }
        [Index(299)]
        [JsonProperty]
        public double? IThdc_Phantom_PF { get; set; }
        [Index(300)]
        [JsonProperty]
        public double? FrequencyA_Phantom_PF { get; set; }
        [Index(301)]
        [JsonProperty]
        public double? FrequencyB_Phantom_PF { get; set; }
        [Index(302)]
        [JsonProperty]
        public double? FrequencyC_Phantom_PF { get; set; }

        /// <summary>
        /// Same defaults as the other sections: 0 for the group id and the index when the section
        /// is left unfilled.
        /// </summary>
        [Index(303)]
        [JsonProperty]
        public long TestGroupId_Phantom_PF { get; set; }
        [Index(304)]
        [JsonProperty]
        public int TestIndex_Phantom_PF { get; set; }
        [Index(305)]
        [JsonProperty]
        public string Label_Phantom_PF { get; set; }
        [Index(306)]
        [JsonProperty]
        public string Phases_Phantom_PF { get; set; }
        [Index(307)]
        [JsonProperty]
        public double? DriveVoltage_Phantom_PF { get; set; }
        [Index(308)]
        [JsonProperty]
        public double? DriveCurrent_Phantom_PF { get; set; }
        [Index(309)]
        [JsonProperty]
        public double? DrivePowerFactor_Phantom_PF { get; set; }
        [Index(310)]
        [JsonProperty]
        public string PfLeadLag_Phantom_PF { get; set; }
        [Index(311)]
        [JsonProperty]
        public string DriveRotation_Phantom_PF { get; set; }
        [Index(312)]
        [JsonProperty]
        public string DriveDeliverOrRecieve_Phantom_PF { get; set; }

        //3 phase CT

        [Index(313)]
        [JsonProperty]
        public string PhaseA_CT { get; set; }
        /// <summary>
        /// Current transformer data uses 16 columns per phase: phase A at 313 to 328, phase B at
        /// 329 to 344 and phase C at 345 to 360. Each phase follows the same order, so a column in
        /// phase B is its phase A counterpart plus 16.
        /// </summary>
        [Index(314)]
        [JsonProperty]
        public string PhaseA_Manufacturer_CT { get; set; }
        [Index(315)]
        [JsonProperty]
        public string PhaseA_Model_CT { get; set; }
        [Index(316)]
        [JsonProperty]
        public string PhaseA_Serial_CT { get; set; }
        /// <summary>
        /// The ratio is a single number. A ratio written as two figures has to be reduced to one
        /// value before storing; for example, 400 to 5 is stored as 80.
        /// </summary>
        [Index(317)]
        [JsonProperty]
        public double? PhaseA_NameplateRatio_CT { get; set; }
        [Index(318)]
        [JsonProperty]
        public string PhaseA_AccuracyClass_CT { get; set; }
        [Index(319)]
        [JsonProperty]
        public string PhaseA_BurdenClass_CT { get; set; }
        /// <summary>
        /// Probe names and serials are strings kept next to the transformer's own identity. Nothing
        /// links a probe to a particular phase's readings beyond the column it sits in.
        /// </summary>
        [Index(320)]
        [JsonProperty]
        public string PhaseA_PrimaryProbe_CT { get; set; }
        [Index(321)]
        [JsonProperty]
        public string PhaseA_PrimaryProbeSerial_CT { get; set; }
        [Index(322)]
        [JsonProperty]
        public string PhaseA_SecondaryProbe_CT { get; set; }
        [Index(323)]
        [JsonProperty]
        public string PhaseA_SecondaryProbeSerial_CT { get; set; }
        /// <summary>
        /// Ohms and AddedBurden are stored measurements. Nothing here derives either one from the
        /// other or from the currents.
        /// </summary>
        [Index(324)]
        [JsonProperty]
        public double? PhaseA_Ohms_CT { get; set; }
        [Index(325)]
        [JsonProperty]
        public double? PhaseA_AddedBurden_CT { get; set; }
        /// <summary>
        /// Primary and secondary currents are stored side by side. The record never divides them or
        /// compares the result with NameplateRatio, so a measured 400 and 5 (ratio 80) is not
        /// checked against the nameplate.
        /// </summary>
        [Index(326)]
        [JsonProperty]
        public double? PhaseA_PrimaryCurrent_CT { get; set; }
        [Index(327)]
        [JsonProperty]
        public double? PhaseA_SecondaryCurrent_CT { get; set; }
        /// <summary>
        /// The phase shift is stored as given, with no range or unit rule.
        /// </summary>
        [Index(328)]
        [JsonProperty]
        public double? PhaseA_PhaseShift_CT { get; set; }

        /// <summary>
        /// Phase B repeats phase A's 16-column order, starting at 329.
        /// </summary>
        [Index(329)]
        [JsonProperty]
        public string PhaseB_CT { get; set; }
        [Index(330)]
        [JsonProperty]
        public string PhaseB_Manufacturer_CT { get; set; }
        [Index(331)]
        [JsonProperty]
        public string PhaseB_Model_CT { get; set; }
        [Index(332)]
        [JsonProperty]
        public string PhaseB_Serial_CT { get; set; }
        [Index(333)]
        [JsonProperty]
        public double? PhaseB_NameplateRatio_CT { get; set; }
        [Index(334)]
        [JsonProperty]
        public string PhaseB_AccuracyClass_CT { get; set; }
        [Index(335)]
        [JsonProperty]
        public string PhaseB_BurdenClass_CT { get; set; }
        [Index(336)]
        [JsonProperty]
        public string PhaseB_PrimaryProbe_CT { get; set; }
        [Index(337)]
        [JsonProperty]
        public string PhaseB_PrimaryProbeSerial_CT { get; set; }
        [Index(338)]
        [JsonProperty]
        public string PhaseB_SecondaryProbe_CT { get; set; }
        [Index(339)]
        [JsonProperty]
        public string PhaseB_SecondaryProbeSerial_CT { get; set; }
        [Index(340)]
        [JsonProperty]
        public double? PhaseB_Ohms_CT { get; set; }
        [Index(341)]
        [JsonProperty]
        public double? PhaseB_AddedBurden_CT { get; set; }
        [Index(342)]
        [JsonProperty]
        public double? PhaseB_PrimaryCurrent_CT { get; set; }
        [Index(343)]
        [JsonProperty]
        public double? PhaseB_SecondaryCurrent_CT { get; set; }
        [Index(344)]
        [JsonProperty]
        public double? PhaseB_PhaseShift_CT { get; set; }

        /// <summary>
        /// Phase C repeats the same order, starting at 345 and ending at 360.
        /// </summary>
        [Index(345)]
        [JsonProperty]
        public string PhaseC_CT { get; set; }
        [Index(346)]
        [JsonProperty]
        public string PhaseC_Manufacturer_CT { get; set; }
        [Index(347)]
        [JsonProperty]
        public string PhaseC_Model_CT { get; set; }
        [Index(348)]
        [JsonProperty]
        public string PhaseC_Serial_CT { get; set; }
        [Index(349)]
        [JsonProperty]
        public double? PhaseC_NameplateRatio_CT { get; set; }
        [Index(350)]
        [JsonProperty]
        public string PhaseC_AccuracyClass_CT { get; set; }
        [Index(351)]
        [JsonProperty]
        public string PhaseC_BurdenClass_CT { get; set; }
        [Index(352)]
        [JsonProperty]
        public string PhaseC_PrimaryProbe_CT { get; set; }
        [Index(353)]
        [JsonProperty]
        public string PhaseC_PrimaryProbeSerial_CT { get; set; }
        [Index(354)]
        [JsonProperty]
        public string PhaseC_SecondaryProbe_CT { get; set; }
        [Index(355)]
        [JsonProperty]
        public string PhaseC_SecondaryProbeSerial_CT { get; set; }
        [Index(356)]
        [JsonProperty]
        public double? PhaseC_Ohms_CT { get; set; }
        [Index(357)]
        [JsonProperty]
        public double? PhaseC_AddedBurden_CT { get; set; }
        [Index(358)]
        [JsonProperty]
        public double? PhaseC_PrimaryCurrent_CT { get; set; }
        [Index(359)]
        [JsonProperty]
        public double? PhaseC_SecondaryCurrent_CT { get; set; }
        [Index(360)]
        [JsonProperty]
        public double? PhaseC_PhaseShift_CT { get; set; }

        /// <summary>
        /// Voltage transformer data uses 14 columns per phase, because it has no secondary-probe
        /// name or serial. Phase A sits at 361 to 374, phase B at 375 to 388 and phase C at 389 to
        /// 402, so a column here can't be found by adding one fixed offset to its
        /// current-transformer counterpart.
        /// </summary>
        [Index(361)]
        [JsonProperty]
        public string PhaseA_PT { get; set; }
        [Index(362)]
        [JsonProperty]
        public string PhaseA_Manufacturer_PT { get; set; }
        [Index(363)]
        [JsonProperty]
        public string PhaseA_Model_PT { get; set; }
        [Index(364)]
        [JsonProperty]
        public string PhaseA_Serial_PT { get; set; }
        [Index(365)]
        [JsonProperty]
        public double? PhaseA_NameplateRatio_PT { get; set; }
        [Index(366)]
        [JsonProperty]
        public string PhaseA_AccuracyClass_PT { get; set; }
        [Index(367)]
        [JsonProperty]
        public string PhaseA_BurdenClass_PT { get; set; }
        [Index(368)]
        [JsonProperty]
        public string PhaseA_PrimaryProbe_PT { get; set; }
        [Index(369)]
        [JsonProperty]
        public string PhaseA_PrimaryProbeSerial_PT { get; set; }
        /// <summary>
        /// From Ohms onward the order matches the current-transformer block, just two columns
        /// earlier within each phase.
        /// </summary>
        [Index(370)]
        [JsonProperty]
        public double? PhaseA_Ohms_PT { get; set; }
        [Index(371)]
        [JsonProperty]
        public double? PhaseA_AddedBurden_PT { get; set; }
        [Index(372)]
        [JsonProperty]
        public double? PhaseA_PrimaryCurrent_PT { get; set; }
        [Index(373)]
        [JsonProperty]
        public double? PhaseA_SecondaryCurrent_PT { get; set; }
        [Index(374)]
        [JsonProperty]
        public double? PhaseA_PhaseShift_PT { get; set; }

        /// <summary>
        /// Phase B repeats phase A's 14-column order, starting at 375.
        /// </summary>
        [Index(375)]
        [JsonProperty]
        public string PhaseB_PT { get; set; }
        [Index(376)]
        [JsonProperty]
        public string PhaseB_Manufacturer_PT { get; set; }
        [Index(377)]
        [JsonProperty]
        public string PhaseB_Model_PT { get; set; }
        [Index(378)]
        [JsonProperty]
        public string PhaseB_Serial_PT { get; set; }
        [Index(379)]
        [JsonProperty]
        public double? PhaseB_NameplateRatio_PT { get; set; }
        [Index(380)]
        [JsonProperty]
        public string PhaseB_AccuracyClass_PT { get; set; }
        [Index(381)]
        [JsonProperty]
        public string PhaseB_BurdenClass_PT { get; set; }
        [Index(382)]
        [JsonProperty]
        public string PhaseB_PrimaryProbe_PT { get; set; }
        [Index(383)]
        [JsonProperty]
        public string PhaseB_PrimaryProbeSerial_PT { get; set; }
        [Index(384)]
        [JsonProperty]
        public double? PhaseB_Ohms_PT { get; set; }
        [Index(385)]
        [JsonProperty]
        public double? PhaseB_AddedBurden_PT { get; set; }
        [Index(386)]
        [JsonProperty]
        public double? PhaseB_PrimaryCurrent_PT { get; set; }
        [Index(387)]
        [JsonProperty]
        public double? PhaseB_SecondaryCurrent_PT { get; set; }
        [Index(388)]
        [JsonProperty]
        public double? PhaseB_PhaseShift_PT { get; set; }

        /// <summary>
        /// Phase C repeats the same order, starting at 389 and ending at 402.
        /// </summary>
        [Index(389)]
        [JsonProperty]
        public string PhaseC_PT { get; set; }
        [Index(390)]
        [JsonProperty]
        public string PhaseC_Manufacturer_PT { get; set; }
        [Index(391)]
        [JsonProperty]
        public string PhaseC_Model_PT { get; set; }
        [Index(392)]
        [JsonProperty]
        public string PhaseC_Serial_PT { get; set; }
        [Index(393)]
        [JsonProperty]
        public double? PhaseC_NameplateRatio_PT { get; set; }
        [Index(394)]
        [JsonProperty]
        public string PhaseC_AccuracyClass_PT { get; set; }
        [Index(395)]
        [JsonProperty]
        public string PhaseC_BurdenClass_PT { get; set; }
        [Index(396)]
        [JsonProperty]
        public string PhaseC_PrimaryProbe_PT { get; set; }
        [Index(397)]
        [JsonProperty]
        public string PhaseC_PrimaryProbeSerial_PT { get; set; }
        [Index(398)]
        [JsonProperty]
        public double? PhaseC_Ohms_PT { get; set; }
        [Index(399)]
        [JsonProperty]
        public double? PhaseC_AddedBurden_PT { get; set; }
        [Index(400)]
        [JsonProperty]
        public double? PhaseC_PrimaryCurrent_PT { get; set; }
        [Index(401)]
        [JsonProperty]
        public double? PhaseC_SecondaryCurrent_PT { get; set; }
        [Index(402)]
        [JsonProperty]
        public double? PhaseC_PhaseShift_PT { get; set; }
        // Burden

        [Index(403)]
        [JsonProperty]
        public string PhaseA_Manufacturer_CT_Burden { get; set; }
        /// <summary>
        /// The current-transformer burden block opens with six identity columns per phase (phase A
        /// at 403 to 408, B at 409 to 414, C at 415 to 420). After that, the measurements are
        /// grouped by quantity, with A, B and C next to each other, rather than by phase as in the
        /// transformer blocks above.
        /// </summary>
        [Index(404)]
        [JsonProperty]
        public string PhaseA_Model_CT_Burden { get; set; }
        [Index(405)]
        [JsonProperty]
        public string PhaseA_Serial_CT_Burden { get; set; }
        /// <summary>
        /// These identity fields are separate copies of the ones in the transformer block. Nothing
        /// keeps them equal, so the two blocks can export different values for the same phase.
        /// </summary>
        [Index(406)]
        [JsonProperty]
        public double? PhaseA_NameplateRatio_CT_Burden { get; set; }
        [Index(407)]
        [JsonProperty]
        public string PhaseA_AccuracyClass_CT_Burden { get; set; }
        [Index(408)]
        [JsonProperty]
        public string PhaseA_BurdenClass_CT_Burden { get; set; }

        [Index(409)]
        [JsonProperty]
        public string PhaseB_Manufacturer_CT_Burden { get; set; }
        [Index(410)]
        [JsonProperty]
        public string PhaseB_Model_CT_Burden { get; set; }
        [Index(411)]
        [JsonProperty]
        public string PhaseB_Serial_CT_Burden { get; set; }
        [Index(412)]
        [JsonProperty]
        public double? PhaseB_NameplateRatio_CT_Burden { get; set; }
        [Index(413)]
        [JsonProperty]
        public string PhaseB_AccuracyClass_CT_Burden { get; set; }
        [Index(414)]
        [JsonProperty]
        public string PhaseB_BurdenClass_CT_Burden { get; set; }

        [Index(415)]
        [JsonProperty]
        public string PhaseC_Manufacturer_CT_Burden { get; set; }
        [Index(416)]
        [JsonProperty]
        public string PhaseC_Model_CT_Burden { get; set; }
        [Index(417)]
        [JsonProperty]
        public string PhaseC_Serial_CT_Burden { get; set; }
        [Index(418)]
        [JsonProperty]
        public double? PhaseC_NameplateRatio_CT_Burden { get; set; }
        [Index(419)]
        [JsonProperty]
        public string PhaseC_AccuracyClass_CT_Burden { get; set; }
        [Index(420)]
        [JsonProperty]
        public string PhaseC_BurdenClass_CT_Burden { get; set; }

        /// <summary>
        /// Voltage and current come as three-column groups in A, B, C order: VRMS at 421 to 423 and
        /// IRMS at 424 to 426.
        /// </summary>
        [Index(421)]
        [JsonProperty]
        public double? VRMS_A_CT_Burden { get; set; }
        [Index(422)]
        [JsonProperty]
        public double? VRMS_B_CT_Burden { get; set; }
        [Index(423)]
        [JsonProperty]
        public double? VRMS_C_CT_Burden { get; set; }
        [Index(424)]
        [JsonProperty]
        public double? IRMS_A_CT_Burden { get; set; }
        [Index(425)]
        [JsonProperty]
        public double? IRMS_B_CT_Burden { get; set; }
        [Index(426)]
        [JsonProperty]
        public double? IRMS_C_CT_Burden { get; set; }
        /// <summary>
        /// The burden values are stored as supplied, not computed from the VRMS and IRMS columns
        /// above. Changing a voltage or current reading leaves them unchanged.
        /// </summary>
        [Index(427)]
        [JsonProperty]
        public double? Burden_A_CT_Burden { get; set; }
        [Index(428)]
        [JsonProperty]
        public double? Burden_B_CT_Burden { get; set; }
        [Index(429)]
        [JsonProperty]
        public double? Burden_C_CT_Burden { get; set; }

        /// <summary>
        /// Wire resistance is stored per phase. It isn't derived from the length and diameter
        /// columns that follow.
        /// </summary>
        [Index(430)]
        [JsonProperty]
        public double? WireResistance_A_CT_Burden { get; set; }
        [Index(431)]
        [JsonProperty]
        public double? WireResistance_B_CT_Burden { get; set; }
        [Index(432)]
        [JsonProperty]
        public double? WireResistance_C_CT_Burden { get; set; }

        /// <summary>
        /// One unit string covers all three wire lengths. Changing it doesn't convert the stored
        /// lengths, so the caller has to keep the unit and the numbers in step.
        /// </summary>
        [Index(433)]
        [JsonProperty]
        public string WireLengthUnits_CT_Burden { get; set; }
        [Index(434)]
        [JsonProperty]
        public double? WireLength_A_CT_Burden { get; set; }
        [Index(435)]
        [JsonProperty]
        public double? WireLength_B_CT_Burden { get; set; }
        [Index(436)]
        [JsonProperty]
        public double? WireLength_C_CT_Burden { get; set; }

        /// <summary>
        /// One unit string covers all three diameters, under the same rule as the length unit.
        /// </summary>
        [Index(437)]
        [JsonProperty]
        public string WireDiameterUnits_CT_Burden { get; set; }
        [Index(438)]
        [JsonProperty]
        public double? WireDiameter_A_CT_Burden { get; set; }
        [Index(439)]
        [JsonProperty]
        public double? WireDiameter_B_CT_Burden { get; set; }
        [Index(440)]
        [JsonProperty]
        public double? WireDiameter_C_CT_Burden { get; set; }

        // Burden

        [Index(441)]
        [JsonProperty]
        public string PhaseA_Manufacturer_PT_Burden { get; set; }
        /// <summary>
        /// The voltage-transformer burden block copies the current-transformer burden layout 38
        /// columns later. For example, the phase A manufacturer moves from 403 to 441, and the
        /// block spans 441 to 478.
        /// </summary>
        [Index(442)]
        [JsonProperty]
        public string PhaseA_Model_PT_Burden { get; set; }
        [Index(443)]
        [JsonProperty]
        public string PhaseA_Serial_PT_Burden { get; set; }
        [Index(444)]
        [JsonProperty]
        public double? PhaseA_NameplateRatio_PT_Burden { get; set; }
        [Index(445)]
        [JsonProperty]
        public string PhaseA_AccuracyClass_PT_Burden { get; set; }
        [Index(446)]
        [JsonProperty]
        public string PhaseA_BurdenClass_PT_Burden { get; set; }

        [Index(447)]
        [JsonProperty]
        public string PhaseB_Manufacturer_PT_Burden { get; set; }
        [Index(448)]
        [JsonProperty]
        public string PhaseB_Model_PT_Burden { get; set; }
        [Index(449)]
        [JsonProperty]
        public string PhaseB_Serial_PT_Burden { get; set; }
        [Index(450)]
        [JsonProperty]
        public double? PhaseB_NameplateRatio_PT_Burden { get; set; }
        [Index(451)]
        [JsonProperty]
        public string PhaseB_AccuracyClass_PT_Burden { get; set; }
        [Index(452)]
        [JsonProperty]
        public string PhaseB_BurdenClass_PT_Burden { get; set; }

        [Index(453)]
        [JsonProperty]
        public string PhaseC_Manufacturer_PT_Burden { get; set; }
        [Index(454)]
        [JsonProperty]
        public string PhaseC_Model_PT_Burden { get; set; }
        [Index(455)]
        [JsonProperty]
        public string PhaseC_Serial_PT_Burden { get; set; }
        [Index(456)]
        [JsonProperty]
        public double? PhaseC_NameplateRatio_PT_Burden { get; set; }
        [Index(457)]
        [JsonProperty]
        public string PhaseC_AccuracyClass_PT_Burden { get; set; }
        [Index(458)]
        [JsonProperty]
        public string PhaseC_BurdenClass_PT_Burden { get; set; }

        /// <summary>
        /// VRMS at 459 to 461 and IRMS at 462 to 464 keep the A, B, C grouping used in the
        /// current-transformer burden block.
        /// </summary>
        [Index(459)]
        [JsonProperty]
        public double? VRMS_A_PT_Burden { get; set; }
        [Index(460)]
        [JsonProperty]
        public double? VRMS_B_PT_Burden { get; set; }
        [Index(461)]
        [JsonProperty]
        public double? VRMS_C_PT_Burden { get; set; }
        [Index(462)]
        [JsonProperty]
        public double? IRMS_A_PT_Burden { get; set; }
        [Index(463)]
        [JsonProperty]
        public double? IRMS_B_PT_Burden { get; set; }
        [Index(464)]
        [JsonProperty]
        public double? IRMS_C_PT_Burden { get; set; }
        /// <summary>
        /// Stored as supplied, just like the current-transformer burden values. Nothing here works
        /// them out from the voltage and current readings.
        /// </summary>
        [Index(465)]
        [JsonProperty]
        public double? Burden_A_PT_Burden { get; set; }
        [Index(466)]
        [JsonProperty]
        public double? Burden_B_PT_Burden { get; set; }
        [Index(467)]
        [JsonProperty]
        public double? Burden_C_PT_Burden { get; set; }

        [Index(468)]
        [JsonProperty]
        public double? WireResistance_A_PT_Burden { get; set; }
        [Index(469)]
        [JsonProperty]
        public double? WireResistance_B_PT_Burden { get; set; }
        [Index(470)]
        [JsonProperty]
        public double? WireResistance_C_PT_Burden { get; set; }

        /// <summary>
        /// A single unit covers the three voltage-transformer wire lengths. The values are not
        /// converted when the unit changes.
        /// </summary>
        [Index(471)]
        [JsonProperty]
        public string WireLengthUnits_PT_Burden { get; set; }
        [Index(472)]
        [JsonProperty]
        public double? WireLength_A_PT_Burden { get; set; }
        [Index(473)]
        [JsonProperty]
        public double? WireLength_B_PT_Burden { get; set; }
        [Index(474)]
        [JsonProperty]
        public double? WireLength_C_PT_Burden { get; set; }

        [Index(475)]
        [JsonProperty]
        public string WireDiameterUnits_PT_Burden { get; set; }
        [Index(476)]
        [JsonProperty]
        public double? WireDiameter_A_PT_Burden { get; set; }
        [Index(477)]
        [JsonProperty]
        public double? WireDiameter_B_PT_Burden { get; set; }
        /// <summary>
        /// This is the last column, 478. A new property appended after it would take Index 479,
        /// which leaves every existing column position unchanged.
        /// </summary>
        [Index(478)]
        [JsonProperty]
        public double? WireDiameter_C_PT_Burden { get; set; }

    }
}
