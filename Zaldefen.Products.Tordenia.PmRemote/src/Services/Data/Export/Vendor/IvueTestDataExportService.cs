/*
 * Writes meter test results to a CSV file in a fixed column layout, one row per test.
 * ExportTestDataAsync asks the caller for a target file, then feeds two lazy sequences of
 * CsvRecord rows to CsvHelper: customer load tests first, then phantom load tests. Both sequences
 * start from CreateCsvRecordMeter, which fills the meter, date, comment and tester columns from a
 * MasterTestRecord; each producer then adds its own measured values. Output format comes from the
 * shared IvueSettings.Default: date format, phantom sub-test labels and service type. CsvRecord
 * keeps every field within its column width, and its Index attributes fix the column order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.Common;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

using CsvHelper;
using CsvHelper.Configuration;
using CsvHelper.Configuration.Attributes;
using CsvHelper.TypeConversion;
using Newtonsoft.Json;
using Zaldefen.Common.Services;
using Zaldefen.Common.Util;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using ObveDex;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Extensions;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export.Vendor
{
    /// <summary>
    /// The attributes register the exporter under a fixed plugin identifier, give the name shown
    /// for it, and link IvueOptionsPanel as the panel that edits its settings.
    /// </summary>
    [ZaldefenPlugin("55DCBB33-D0CE-43FA-948A-D94044077661")]
    [Display(Name = "NISC/iVue .csv")]
    [ConfigurationPanelLocator(typeof(IvueOptionsPanel))]
    public class IvueTestDataExportService : ExportServiceBase
    {

        /// <summary>
        /// Backing field for HasHeader. It is changed only through SetProperty, so bound views get
        /// change notifications.
        /// </summary>
        private bool hasHeader;
        /// <summary>
        /// Backing field for SampleDateString. UpdateSampleDateString recomputes it whenever the
        /// date format setting changes.
        /// </summary>
        private string sampleDateString;

        /// <summary>
        /// ExportTestDataAsync copies this flag into CsvConfiguration.HasHeaderRecord, which
        /// decides whether CsvHelper writes a row of column names before the data. The setter is
        /// private, so only this class can change it.
        /// </summary>
        public bool HasHeader
        {
            get => hasHeader;
            // SetProperty stores the value and raises PropertyChanged, so the options panel can
            // stay in step.
            private set => this.SetProperty(ref hasHeader, value);
        }

        /// <summary>
        /// The fixed instant SampleDateTime formatted with the current DateTimeFormat setting and
        /// cut to 14 characters. This shows how a test date would look in the TestDate column,
        /// which has the same 14-character width.
        /// </summary>
        public string SampleDateString
        {
            get => sampleDateString;
            // Private so that only UpdateSampleDateString sets it. It raises PropertyChanged
            // through SetProperty.
            private set => this.SetProperty(ref sampleDateString, value);
        }

        /// <summary>
        /// A fixed UTC instant used only to preview the date format. Because it never changes, any
        /// difference in SampleDateString comes from the format setting alone.
        /// </summary>
        public static DateTimeOffset SampleDateTime { get; } = new DateTime(1997, 08, 29, 07, 14, 35, DateTimeKind.Utc);

        /// <summary>
        /// Subscribes to the shared settings object before computing the first preview. This way a
        /// format edited later in the options panel updates SampleDateString without a new
        /// instance.
        /// </summary>
        public IvueTestDataExportService()
        {
            // IvueSettings.Default is static, so this handler stays attached for as long as the
            // settings object lives.
            IvueSettings.Default.PropertyChanged += Default_PropertyChanged;
            // Sets the first preview value. Without this call, SampleDateString would stay null
            // until the date format changed.
            UpdateSampleDateString();
        }

        /// <summary>
        /// Persists the current IvueSettings values.
        /// </summary>
        public override void SaveOptions()
        {
            IvueSettings.Default.Save();
        }

        /// <summary>
        /// Discards unsaved edits by re-reading the stored IvueSettings values.
        /// </summary>
        public override void LoadOptions()
        {
            IvueSettings.Default.Reload();
        }

        public override void LoadDefaultOptions()
        {
            // Restores the IvueSettings defaults. If the date format changes as a result, the
            // PropertyChanged handler also refreshes SampleDateString.
            IvueSettings.Default.Reset();
        }

        /// <summary>
        /// Filters settings notifications down to the one that affects the preview. Changes to
        /// labels, service type or header settings are ignored here, because those are read fresh
        /// at export time.
        /// </summary>
        private void Default_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IvueSettings.DateTimeFormat))
            {
                UpdateSampleDateString();
            }
        }

        /// <summary>
        /// Formats SampleDateTime with the current format string and trims it to 14 characters, the
        /// same width as TestDate. The preview therefore matches what would reach the file.
        /// </summary>
        private void UpdateSampleDateString()
        {
            SampleDateString = SampleDateTime.ToString(IvueSettings.Default.DateTimeFormat).Limit(CsvRecord.TestDateMaxLength);
        }

        /// <summary>
        /// Asks fileSelector for a path, offering the iVue file type name and the "csv" extension.
        /// It then writes all customer load rows followed by all phantom load rows to that path and
        /// returns the chosen file. It returns null when no file is chosen. The directorySelector
        /// argument is not used here.
        /// </summary>
        public override async Task<FileSystemInfo> ExportTestDataAsync(IEnumerable<MasterTestRecord> records, ITestDataExportService.FileSelector fileSelector, ITestDataExportService.DirectorySelector directorySelector)
        {
            // The tuple passes the localized file type caption and the extension to the caller's
            // file picker. A null result means the user cancelled.
            if (fileSelector == null) return null;
            var saveFile = await fileSelector.Invoke(Tuple.Create(Properties.Strings.FileType_iVue, "csv"));

            // Cancelling is not an error: nothing is written and the caller receives null.
            if (saveFile is null)
            {
                return null;
            }

            // The second argument, false, overwrites any existing file instead of appending to it.
            using var writer = new StreamWriter(saveFile.FullName, false);
            // Invariant culture fixes CsvHelper's delimiter and its own formatting. Every
            // CsvRecord field is already a string, so the values themselves are formatted before
            // they reach CsvHelper.
            var config = new CsvConfiguration(CultureInfo.InvariantCulture);
            // Maps HasHeader onto the CsvHelper option that controls the header row, whose names
            // come from each property's Name attribute.
            HasHeader = IvueSettings.Default.IncludeHeaders;
            config.HasHeaderRecord = HasHeader;

            // The third argument, true, leaves the StreamWriter open when csv is disposed. The
            // writer's own using then closes it. Because csv is declared later, it is disposed
            // first and flushes its buffered rows into the still-open writer.
            using var csv = new CsvWriter(writer, config, true);
            // Counts the rows actually written. It is increased inside the Select projections
            // while CsvHelper enumerates them, so it reflects real output, not the number of
            // master records.
            var count = 0;
            // This only creates a lazy iterator; no record is built until it is enumerated.
            var customerLoadTestRecords = ProcessCustomerLoadTests(records);
            // Count() enumerates the whole lazy sequence once just to test whether it is empty.
            // WriteRecords then enumerates it again, building a fresh set of CsvRecord objects.
            if (records != null && customerLoadTestRecords.Count() != 0)
            {
                // The Select passes each record through unchanged and increases count as a side
                // effect. For example, two master records with two customer load tests each
                // increase count by 4.
                csv.WriteRecords(customerLoadTestRecords.Select(x => { count++; return x; }));
            }
            // Phantom load rows are produced after the customer rows, so they always follow them
            // in the file.
            var phantomLoadTestRecords = ProcessPhantomLoadTests(records);
            if (phantomLoadTestRecords.Count() != 0)
            {
                // A second WriteRecords call on the same CsvWriter appends to the same file after
                // the customer rows.
                csv.WriteRecords(phantomLoadTestRecords.Select(x => { count++; return x; }));
            }
            // Writes the row total to the trace listeners for diagnostics. It covers both test
            // kinds together.
            Trace.WriteLine($"Exported {count} records.");
            // Returns the same FileInfo the selector supplied, so the caller can locate the
            // written file.
            return saveFile;
        }

        /// <summary>
        /// Lazily yields one CsvRecord per customer load test across all master records. The meter
        /// and date columns come from the owning record, and the measured values come from the
        /// test.
        /// </summary>
        private IEnumerable<CsvRecord> ProcessCustomerLoadTests(IEnumerable<MasterTestRecord> records)
        {
            _ = $"F{IvueSettings.Default.DefaultDecimalPlaces}";
            // Master records are visited in the order given, and their tests in collection order.
            // That order is the order of rows in the file.
            foreach (var mtr in records)
            {
                // A master record with no customer load tests contributes no rows here.
                foreach (var test in mtr.CustomerLoadTests)
                {
                    // A new record for every test, so each row repeats the meter details. Three
                    // tests on one master record give three rows with the same meter number.
                    var rec = CreateCsvRecordMeter(mtr);
                    // The percent registration becomes the full load result. It is formatted by
                    // IvueFormatNumber and then trimmed to 12 characters by the FullLoadResults
                    // setter.
                    rec.FullLoadResults = Formatters.IvueFormatNumber(test.PercentRegistration, 7, 2);
                    // The system power factor is formatted into the Pf column, which the setter
                    // caps at 8 characters.
                    rec.Pf = Formatters.IvueFormatNumber(test.PfSys, 3, 4);
                    // Dividing by 1000.0 keeps the division in floating point and scales the value
                    // down by a thousand. For example, 2500 becomes 2.5 before formatting, and the
                    // setter then caps it at 7 characters.
                    rec.KvarResultsLeft = Formatters.IvueFormatNumber(test.VarSys / 1000.0, 9, 2);
                    // Same scaling as the line above: 4800 becomes 4.8. The KvaResultsLeft column
                    // is only 6 characters wide.
                    rec.KvaResultsLeft = Formatters.IvueFormatNumber(test.VaSys / 1000.0, 9, 2);
                    // For example, 12000 becomes 12 before formatting. Only customer load rows set
                    // Kwh; phantom load rows leave it empty.
                    rec.Kwh = Formatters.IvueFormatNumber(test.WattSys / 1000.0, 9, 0);
                    // Called after the test values are set, so any shared fields it writes are
                    // written last.
                    AssignCommonTestFields(rec, mtr);
                    yield return rec;
                }
            }
        }

        /// <summary>
        /// Lazily yields one CsvRecord per phantom load test. Its sub-tests are matched by label
        /// against two configured names: one fills the light load column, the other fills the full
        /// load, power factor and reactive/apparent columns.
        /// </summary>
        private IEnumerable<CsvRecord> ProcessPhantomLoadTests(IEnumerable<MasterTestRecord> records)
        {
            foreach (var mtr in records)
            {
                // A master record with no phantom load tests contributes no rows here.
                foreach (var test in mtr.PhantomLoadTests)
                {
                    // The meter columns come from the test's own MasterTestRecord. The common
                    // fields further down use the enclosing mtr.
                    var rec = CreateCsvRecordMeter(test.MasterTestRecord);
                    // Every sub-test is checked. If two sub-tests share a matching label, the
                    // later one overwrites the earlier values in the same record.
                    foreach (var subTest in test.Tests)
                    {
                        // Plain string equality, which is exact and case-sensitive. A sub-test
                        // whose label matches neither setting adds nothing to the row. If both
                        // settings hold the same label, only this light branch is ever taken.
                        if (subTest.Label == IvueSettings.Default.PhantomLoadLabelLight)
                        {
                            // Only the light load column is filled from this sub-test; the setter
                            // trims it to 12 characters.
                            rec.LightLoadResults = Formatters.IvueFormatNumber(subTest.PercentRegistration, 7, 2);
                        }
                        else if (subTest.Label == IvueSettings.Default.PhantomLoadLabelFull)
                        {
                            // The full load sub-test fills the same columns a customer load test
                            // does, except Kwh, which stays empty for phantom rows.
                            rec.FullLoadResults = Formatters.IvueFormatNumber(subTest.PercentRegistration, 7, 2);
                            rec.Pf = Formatters.IvueFormatNumber(subTest.PfSys, 3, 4);
                            // Scaled by 1000.0 exactly as in the customer load path, so both row
                            // kinds share units; 1500 becomes 1.5.
                            rec.KvarResultsLeft = Formatters.IvueFormatNumber(subTest.VarSys / 1000.0, 9, 2);
                            rec.KvaResultsLeft = Formatters.IvueFormatNumber(subTest.VaSys / 1000.0, 9, 2);
                        }
                    }
                    // Shared fields are applied after all sub-tests have been examined.
                    AssignCommonTestFields(rec, mtr);
                    yield return rec;
                }
            }
        }

        /// <summary>
        /// Builds a row with only the meter, date, comment and tester columns filled. Each value is
        /// trimmed to its target width. Missing optional data becomes an empty string, and
        /// CsvRecord's setters turn any null into an empty string as well.
        /// </summary>
        private CsvRecord CreateCsvRecordMeter(MasterTestRecord mtr)
        {
            // The initializer runs after CsvRecord's field initializers. Any value not assigned
            // here keeps its default, and MeterKt's default comes from
            // Settings.Default.DefaultMeterKt.
            var rec = new CsvRecord()
            {
                TesterComments = mtr.Comment?.Limit(CsvRecord.TesterCommentsMaxLength) ?? string.Empty,
                TestDate = mtr.Created.LocalDateTime.ToString(IvueSettings.Default.DateTimeFormat),
                DueDate = mtr.Site.NextTestDate?.ToString(IvueSettings.Default.DateTimeFormat),
                MeterNo = mtr.SiteVersion.Meter.Serial?.Limit(10) ?? string.Empty,
                MeterModel = mtr.SiteVersion.Meter.Asset?.Model?.Limit(CsvRecord.MeterModelMaxLength) ?? string.Empty,
                MeterVolts = mtr.SiteVersion.Meter.Asset is null ? null : Formatters.IvueFormatNumber(mtr.SiteVersion.Meter.Asset.Voltage, CsvRecord.MeterVoltsMaxLength, 0),
                MeterManufacturer = mtr.SiteVersion.Meter.Asset?.Component.Manufacturer?.Name?.Limit(CsvRecord.MeterManufacturerMaxLength) ?? string.Empty,
            };
            // A manual Kt on the site version takes priority. The asset's Kt is used only when no
            // manual value exists. If neither exists, the configured default Kt stays in place.
            if (mtr.SiteVersion.ManualKt.HasValue)
                rec.MeterKt = Formatters.IvueFormatNumber(mtr.SiteVersion.ManualKt.Value, 3, 2);
            else if (mtr.SiteVersion.Meter.Asset?.Kt is not null)
                rec.MeterKt = Formatters.IvueFormatNumber(mtr.SiteVersion.Meter.Asset.Kt, 3, 2);

            // If Asset is null, the whole conditional chain, including ToString and Limit, becomes
            // null, and the coalesce writes an empty string. The class is cut to 3 characters.
            rec.MeterClass = mtr.SiteVersion.Meter.Asset?.Class.ToString().Limit(CsvRecord.MeterClassMaxLength) ?? string.Empty;

            // Find first tester initial.
            if (!string.IsNullOrEmpty(mtr.Technician1))
            {
                // Only a non-empty first technician is turned into initials. Otherwise
                // TesterInitial keeps its empty default. The setter caps the result at 3
                // characters.
                rec.TesterInitial = FindInitial(mtr.Technician1);
            }
            // The caller adds test values and may overwrite any of these fields before yielding
            // the row.
            return rec;
        }

        private void AssignCommonTestFields(CsvRecord rec, MasterTestRecord mtr)
        {

        }

        /// <summary>
        /// Builds an invariant-culture configuration whose header flag comes from the
        /// IncludeHeaders setting. ExportTestDataAsync builds its own configuration from HasHeader
        /// rather than calling this. Being virtual, it can be replaced in a derived class.
        /// </summary>
        public virtual CsvConfiguration GetCsvConfig()
        {
            var config = new CsvConfiguration(CultureInfo.InvariantCulture)
            {
                HasHeaderRecord = IvueSettings.Default.IncludeHeaders
            };
            return config;
        }

        /// <summary>
        /// Takes the initials from the name using the GetInitials string extension. Callers pass
        /// only non-empty names.
        /// </summary>
        protected string FindInitial(string name)
        {
            return name.GetInitials();
        }

        /// <summary>
        /// One output row. Each column's position comes from its Index attribute, numbered 1 to
        /// 138, not from declaration order. Its header text comes from the Name attribute. Columns
        /// that carry data have a MaxLength constant, a static Default and a backing field declared
        /// at the end of the class. Their setters store null as an empty string and trim longer
        /// text, so a getter never returns null. All other columns are read-only and always empty,
        /// keeping the row width fixed.
        /// </summary>
        public class CsvRecord
        {
            /// <summary>
            /// CreateCsvRecordMeter already cuts the serial to 10 characters, so in practice this
            /// 15-character cap is never reached.
            /// </summary>
            public const int MeterNoMaxLength = 15;
            public static string MeterNoDefault
            {
                get { return string.Empty; }
            }

            /// <summary>
            /// Column 2, because ServiceType, declared near the end of the class, holds index 1.
            /// </summary>
            [NameAttribute("IN-MTR-NBR")]
            [IndexAttribute(2)]
            public string MeterNo
            {
                get { return _MeterNo_impl; }
                set { _MeterNo_impl = value?.Limit(MeterNoMaxLength) ?? string.Empty; }
            }

            /// <summary>
            /// 14 characters, the same width SampleDateString uses for its preview of this format.
            /// </summary>
            public const int TestDateMaxLength = 14;
            public static string TestDateDefault
            {
                get { return string.Empty; }
            }

            /// <summary>
            /// Filled from the master record's creation time, converted to local time and formatted
            /// with the configured date format.
            /// </summary>
            [NameAttribute("IN-TEST-DATE")]
            [IndexAttribute(3)]
            public string TestDate
            {
                get { return _TestDate_impl; }
                set { _TestDate_impl = value?.Limit(TestDateMaxLength) ?? string.Empty; }
            }

            /// <summary>
            /// Initials longer than 3 characters are cut; for example, a four-letter result keeps
            /// its first three letters.
            /// </summary>
            public const int TesterInitialMaxLength = 3;
            public static string TesterInitialDefault
            {
                get { return string.Empty; }
            }

            [NameAttribute("IN-TESTER-INTL")]
            [IndexAttribute(14)]
            public string TesterInitial
            {
                get { return _TesterInitial_impl; }
                set { _TesterInitial_impl = value?.Limit(TesterInitialMaxLength) ?? string.Empty; }
            }

            /// <summary>
            /// CreateCsvRecordMeter trims the comment to this same 30-character width before the
            /// setter sees it.
            /// </summary>
            public const int TesterCommentsMaxLength = 30;
            public static string TesterCommentsDefault
            {
                get { return string.Empty; }
            }

            [NameAttribute("IN-RMKS")]
            [IndexAttribute(16)]
            public string TesterComments
            {
                get { return _TesterComments_impl; }
                set { _TesterComments_impl = value?.Limit(TesterCommentsMaxLength) ?? string.Empty; }
            }

            /// <summary>
            /// Nine characters. In the customer load path the Kwh value is the watt reading divided
            /// by 1000.
            /// </summary>
            public const int KwhMaxLength = 9;
            public static string KwhDefault
            {
                get { return string.Empty; }
            }

            [NameAttribute("IN-KWH-RDG-LEFT")]
            [IndexAttribute(17)]
            public string Kwh
            {
                get { return _Kwh_impl; }
                set { _Kwh_impl = value?.Limit(KwhMaxLength) ?? string.Empty; }
            }

            /// <summary>
            /// Power factor text longer than 8 characters is trimmed here.
            /// </summary>
            public const int PfMaxLength = 8;
            public static string PfDefault
            {
                get { return string.Empty; }
            }

            [NameAttribute("IN-PWR-FACT-PEN-LEFT")]
            [IndexAttribute(20)]
            public string Pf
            {
                get { return _Pf_impl; }
                set { _Pf_impl = value?.Limit(PfMaxLength) ?? string.Empty; }
            }

            /// <summary>
            /// Full load result width. It is shared by customer load tests and by the full load
            /// sub-test of phantom load tests.
            /// </summary>
            public const int FullLoadResultsMaxLength = 12;
            public static string FullLoadResultsDefault
            {
                get { return string.Empty; }
            }

            [NameAttribute("IN-RES-LEFT-HI")]
            [IndexAttribute(21)]
            public string FullLoadResults
            {
                get { return _FullLoadResults_impl; }
                set { _FullLoadResults_impl = value?.Limit(FullLoadResultsMaxLength) ?? string.Empty; }
            }

            /// <summary>
            /// Written only from the light load sub-test of a phantom load test; customer load rows
            /// leave it empty.
            /// </summary>
            public const int LightLoadResultsMaxLength = 12;
            public static string LightLoadResultsDefault
            {
                get { return string.Empty; }
            }

            [NameAttribute("IN-RES-LEFT-LO")]
            [IndexAttribute(22)]
            public string LightLoadResults
            {
                get { return _LightLoadResults_impl; }
                set { _LightLoadResults_impl = value?.Limit(LightLoadResultsMaxLength) ?? string.Empty; }
            }

            /// <summary>
            /// Seven characters, one wider than KvaResultsLeft.
            /// </summary>
            public const int KvarResultsLeftMaxLength = 7;
            public static string KvarResultsLeftDefault
            {
                get { return string.Empty; }
            }

            [NameAttribute("IN-KVAR-RES-LEFT")]
            [IndexAttribute(25)]
            public string KvarResultsLeft
            {
                get { return _KvarResultsLeft_impl; }
                set { _KvarResultsLeft_impl = value?.Limit(KvarResultsLeftMaxLength) ?? string.Empty; }
            }

            /// <summary>
            /// Starting here, the read-only properties always return an empty string to hold their
            /// column's place. The Limit call on an empty string changes nothing, so the width
            /// given to each has no effect on the output.
            /// </summary>
            [NameAttribute("IN-KWH-RDG-FND")]
            [IndexAttribute(4)]
            public string IN_KWH_RDG_FND => string.Empty.Limit(9);

            /// <summary>
            /// Borrows MeterModelMaxLength as its width, like several placeholders below. Since the
            /// value is always empty, changing that constant does not change these columns.
            /// </summary>
            [NameAttribute("IN-DMD-RDG-FND")]
            [IndexAttribute(5)]
            public string IN_DMD_RDG_FND => string.Empty.Limit(MeterModelMaxLength);

            [NameAttribute("IN-KVAR-RDG-FND")]
            [IndexAttribute(6)]
            public string IN_KVAR_RDG_FND => string.Empty.Limit(9);

            [NameAttribute("IN-PWR-FACT-RES-FND")]
            [IndexAttribute(7)]
            public string IN_PWR_FACT_RES_FND => string.Empty.Limit(8);

            [NameAttribute("IN-RES-FND-HI")]
            [IndexAttribute(8)]
            public string IN_RES_FND_HI => string.Empty.Limit(MeterModelMaxLength);

            [NameAttribute("IN-RES-FND-LO")]
            [IndexAttribute(9)]
            public string IN_RES_FND_LO => string.Empty.Limit(MeterModelMaxLength);

            [NameAttribute("IN-LT-LD-RES-FND")]
            [IndexAttribute(10)]
            public string IN_LT_LD_RES_FND => string.Empty.Limit(MeterModelMaxLength);

            [NameAttribute("IN-DMD-RES-FND")]
            [IndexAttribute(11)]
            public string IN_DMD_RES_FND => string.Empty.Limit(7);

            [NameAttribute("IN-KVAR-RES-FND")]
            [IndexAttribute(12)]
            public string IN_KVAR_RES_FND => string.Empty.Limit(6);

            [NameAttribute("IN-REASON-FOR-TEST")]
            [IndexAttribute(13)]
            public string IN_REASON_FOR_TEST => string.Empty.Limit(2);

            [NameAttribute("IN-TEST-CMPY")]
            [IndexAttribute(15)]
            public string IN_TEST_CMPY => string.Empty.Limit(3);

            [NameAttribute("IN-DMD-RDG-LEFT")]
            [IndexAttribute(18)]
            public string IN_DMD_RDG_LEFT => string.Empty.Limit(11);

            [NameAttribute("IN-KVAR-RDG-LEFT")]
            [IndexAttribute(19)]
            public string IN_KVAR_RDG_LEFT => string.Empty.Limit(9);

            [NameAttribute("IN-LT-LD-RES-LEFT")]
            [IndexAttribute(23)]
            public string IN_LT_LD_RES_LEFT => string.Empty.Limit(6);

            [NameAttribute("IN-DMD-RES-LEFT")]
            [IndexAttribute(24)]
            public string IN_DMD_RES_LEFT => string.Empty.Limit(6);

            [NameAttribute("IN-REVLTN-PER-MIN")]
            [IndexAttribute(26)]
            public string IN_REVLTN_PER_MIN => string.Empty.Limit(MeterModelMaxLength);

            [NameAttribute("IN-REBUILT-DT")]
            [IndexAttribute(27)]
            public string IN_REBUILT_DT => string.Empty.Limit(8);

            [NameAttribute("IN-MTR-NBR-SEC")]
            [IndexAttribute(28)]
            public string IN_MTR_NBR_SEC => string.Empty.Limit(MeterNoMaxLength);

            /// <summary>
            /// Despite its descriptive name, this column is always empty, just like the IN_
            /// placeholders.
            /// </summary>
            [NameAttribute("IN-MTR-TYPE")]
            [IndexAttribute(29)]
            public string MeterType => string.Empty.Limit(1);

            [NameAttribute("IN-MTR-DIALS")]
            [IndexAttribute(30)]
            public string IN_MTR_DIALS => string.Empty.Limit(1);

            [NameAttribute("IN-TYPE-DIALS")]
            [IndexAttribute(31)]
            public string IN_TYPE_DIALS => string.Empty.Limit(1);

            [NameAttribute("IN-KVAR-DIALS")]
            [IndexAttribute(32)]
            public string IN_KVAR_DIALS => string.Empty.Limit(1);

            [NameAttribute("IN-INT-MULT")]
            [IndexAttribute(33)]
            public string IN_INT_MULT => string.Empty.Limit(11);

            [NameAttribute("IN-INT-DMD-MULT")]
            [IndexAttribute(34)]
            public string IN_INT_DMD_MULT => string.Empty.Limit(11);

            [NameAttribute("IN-PO-PUR-DT")]
            [IndexAttribute(35)]
            public string IN_PO_PUR_DT => string.Empty.Limit(8);

            [NameAttribute("IN-PO-NBR")]
            [IndexAttribute(36)]
            public string IN_PO_NBR => string.Empty.Limit(MeterModelMaxLength);

            /// <summary>
            /// The only writable column whose default is not empty. It falls back to
            /// Settings.Default.DefaultMeterKt, not IvueSettings, when neither a manual Kt nor an
            /// asset Kt is available.
            /// </summary>
            public const int MeterKtMaxLength = 6;
            public static string MeterKtDefault
            {
                // Read each time the property is called. A backing field takes this value when the
                // record is constructed, so later changes to the setting do not affect records
                // that already exist.
                get { return Settings.Default.DefaultMeterKt.ToString(); }
            }

            /// <summary>
            /// Column 37. Filled from ManualKt or the asset Kt by CreateCsvRecordMeter, otherwise
            /// left at the configured default.
            /// </summary>
            [NameAttribute("IN-MTR-KH")]
            [IndexAttribute(37)]
            public string MeterKt
            {
                get { return _MeterKt_impl; }
                set { _MeterKt_impl = value?.Limit(MeterKtMaxLength) ?? string.Empty; }
            }

            [NameAttribute("IN-MTR-COST")]
            [IndexAttribute(38)]
            public string IN_MTR_COST => string.Empty.Limit(9);

            [NameAttribute("IN-MTR-REG-RATIO")]
            [IndexAttribute(39)]
            public string IN_MTR_REG_RATIO => string.Empty.Limit(MeterModelMaxLength);

            [NameAttribute("IN-MTR-PHS")]
            [IndexAttribute(40)]
            public string IN_MTR_PHS => string.Empty.Limit(1);

            [NameAttribute("IN-MTR-WIRES")]
            [IndexAttribute(41)]
            public string IN_MTR_WIRES => string.Empty.Limit(2);

            [NameAttribute("IN-STRG-LOC")]
            [IndexAttribute(42)]
            public string IN_STRG_LOC => string.Empty.Limit(4);

            [NameAttribute("IN-MTR-AMPS")]
            [IndexAttribute(43)]
            public string IN_MTR_AMPS => string.Empty.Limit(5);

            /// <summary>
            /// CreateCsvRecordMeter assigns null when the meter has no asset; the setter stores
            /// that as an empty string.
            /// </summary>
            public const int MeterVoltsMaxLength = 5;
            public static string MeterVoltsDefault
            {
                get { return string.Empty; }
            }

            [NameAttribute("IN-MTR-VOLTS")]
            [IndexAttribute(44)]
            public string MeterVolts
            {
                get { return _MeterVolts_impl; }
                set { _MeterVolts_impl = value?.Limit(MeterVoltsMaxLength) ?? string.Empty; }
            }

            /// <summary>
            /// Three characters. The manufacturer name is also cut to 3 before assignment, so the
            /// two limits agree.
            /// </summary>
            public const int MeterManufacturerMaxLength = 3;
            public static string MeterManufacturerDefault
            {
                get { return string.Empty; }
            }

            [NameAttribute("IN-MFG")]
            [IndexAttribute(45)]
            public string MeterManufacturer
            {
                get { return _MeterManufacturer_impl; }
                set { _MeterManufacturer_impl = value?.Limit(MeterManufacturerMaxLength) ?? string.Empty; }
            }

            /// <summary>
            /// Besides capping MeterModel, this constant supplies the width of many always-empty
            /// placeholder columns.
            /// </summary>
            public const int MeterModelMaxLength = 10;
            public static string MeterModelDefault
            {
                get { return string.Empty; }
            }

            [NameAttribute("IN-TYPE-DESC")]
            [IndexAttribute(46)]
            public string MeterModel
            {
                get { return _MeterModel_impl; }
                set { _MeterModel_impl = value?.Limit(MeterModelMaxLength) ?? string.Empty; }
            }

            [NameAttribute("IN-MTR-FORM-NBR")]
            [IndexAttribute(47)]
            public string IN_MTR_FORM_NBR => string.Empty.Limit(8);

            [NameAttribute("IN-MISC-1")]
            [IndexAttribute(48)]
            public string IN_MISC_1 => string.Empty.Limit(30);

            [NameAttribute("IN-TEST-FREQ")]
            [IndexAttribute(49)]
            public string IN_TEST_FREQ => string.Empty.Limit(2);

            /// <summary>
            /// Uses the same date format setting as TestDate but only 8 characters. A format
            /// producing more than 8 characters is trimmed here, while the test date keeps up to
            /// 14.
            /// </summary>
            public const int DueDateMaxLength = 8;
            public static string DueDateDefault
            {
                get { return string.Empty; }
            }

            /// <summary>
            /// CreateCsvRecordMeter passes null when the site has no next test date; the setter
            /// turns that into an empty string.
            /// </summary>
            [NameAttribute("IN-TEST-DUE-DT")]
            [IndexAttribute(50)]
            public string DueDate
            {
                get { return _DueDate_impl; }
                set { _DueDate_impl = value?.Limit(DueDateMaxLength) ?? string.Empty; }
            }

            [NameAttribute("IN-OMR-ID")]
            [IndexAttribute(51)]
            public string IN_OMR_ID => string.Empty.Limit(MeterModelMaxLength);

            [NameAttribute("IN-TAMPER-FLAG")]
            [IndexAttribute(52)]
            public string IN_TAMPER_FLAG => string.Empty.Limit(1);

            [NameAttribute("IN-TAMPER-CD1")]
            [IndexAttribute(53)]
            public string IN_TAMPER_CD1 => string.Empty.Limit(2);

            [NameAttribute("IN-TAMPER-CD2")]
            [IndexAttribute(54)]
            public string IN_TAMPER_CD2 => string.Empty.Limit(2);

            [NameAttribute("IN-JUNK-FLAG")]
            [IndexAttribute(55)]
            public string IN_JUNK_FLAG => string.Empty.Limit(1);

            [NameAttribute("IN-OMR-ID-2")]
            [IndexAttribute(56)]
            public string IN_OMR_ID_2 => string.Empty.Limit(MeterModelMaxLength);

            [NameAttribute("IN-MTR-INSTL-COST")]
            [IndexAttribute(57)]
            public string IN_MTR_INSTL_COST => string.Empty.Limit(12);

            [NameAttribute("IN-MTR-SEAL-NBR")]
            [IndexAttribute(58)]
            public string IN_MTR_SEAL_NBR => string.Empty.Limit(8);

            [NameAttribute("IN-MTR-SEAL-DT")]
            [IndexAttribute(59)]
            public string IN_MTR_SEAL_DT => string.Empty.Limit(8);

            [NameAttribute("IN-MTR-KE")]
            [IndexAttribute(60)]
            public string IN_MTR_KE => string.Empty.Limit(6);

            [NameAttribute("IN-MTR-STAT-CD")]
            [IndexAttribute(61)]
            public string IN_MTR_STAT_CD => string.Empty.Limit(1);

            [NameAttribute("IN-AMI-TYPE")]
            [IndexAttribute(62)]
            public string IN_AMI_TYPE => string.Empty.Limit(5);

            [NameAttribute("IN-AMI-TRANSPONDER-ID")]
            [IndexAttribute(63)]
            public string IN_AMI_TRANSPONDER_ID => string.Empty.Limit(64);

            [NameAttribute("IN-AMI-PORT-NBR")]
            [IndexAttribute(64)]
            public string IN_AMI_PORT_NBR => string.Empty.Limit(1);

            [NameAttribute("IN-AMPS-FND-LO")]
            [IndexAttribute(65)]
            public string IN_AMPS_FND_LO => string.Empty.Limit(12);

            [NameAttribute("IN-SMPS-FND-HI")]
            [IndexAttribute(66)]
            public string IN_SMPS_FND_HI => string.Empty.Limit(12);

            [NameAttribute("IN-AMPS-PWR-FACT-RES-FND")]
            [IndexAttribute(67)]
            public string IN_AMPS_PWR_FACT_RES_FND => string.Empty.Limit(12);

            [NameAttribute("IN-AMPS-LEFT-LO")]
            [IndexAttribute(68)]
            public string IN_AMPS_LEFT_LO => string.Empty.Limit(12);

            [NameAttribute("IN-AMPS-LEFT-HI")]
            [IndexAttribute(69)]
            public string IN_AMPS_LEFT_HI => string.Empty.Limit(12);

            [NameAttribute("IN-AMPS-PWR-FACT-RES-LEFT")]
            [IndexAttribute(70)]
            public string IN_AMPS_PWR_FACT_RES_LEFT => string.Empty.Limit(12);

            [NameAttribute("IN-A-FND-LO")]
            [IndexAttribute(71)]
            public string IN_A_FND_LO => string.Empty.Limit(12);

            [NameAttribute("IN-A-FND-HI")]
            [IndexAttribute(72)]
            public string IN_A_FND_HI => string.Empty.Limit(12);

            [NameAttribute("IN-A-PWR-FACT-RES-FND")]
            [IndexAttribute(73)]
            public string IN_A_PWR_FACT_RES_FND => string.Empty.Limit(12);

            [NameAttribute("IN-A-LEFT-LO")]
            [IndexAttribute(74)]
            public string IN_A_LEFT_LO => string.Empty.Limit(12);

            [NameAttribute("IN-A-LEFT-HI")]
            [IndexAttribute(75)]
            public string IN_A_LEFT_HI => string.Empty.Limit(12);

            [NameAttribute("IN-A-PWR-FACT-RES-LEFT")]
            [IndexAttribute(76)]
            public string IN_A_PWR_FACT_RES_LEFT => string.Empty.Limit(12);

            [NameAttribute("IN-B-FND-LO")]
            [IndexAttribute(77)]
            public string IN_B_FND_LO => string.Empty.Limit(12);

            [NameAttribute("IN-B-FND-HI")]
            [IndexAttribute(78)]
            public string IN_B_FND_HI => string.Empty.Limit(12);

            [NameAttribute("IN-B-PWR-FACT-RES-FND")]
            [IndexAttribute(79)]
            public string IN_B_PWR_FACT_RES_FND => string.Empty.Limit(12);

            [NameAttribute("IN-B-LEFT-LO")]
            [IndexAttribute(80)]
            public string IN_B_LEFT_LO => string.Empty.Limit(12);

            [NameAttribute("IN-B-LEFT-HI")]
            [IndexAttribute(81)]
            public string IN_B_LEFT_HI => string.Empty.Limit(12);

            [NameAttribute("IN-B-PWR-FACT-RES-LEFT")]
            [IndexAttribute(82)]
            public string IN_B_PWR_FACT_RES_LEFT => string.Empty.Limit(12);

            [NameAttribute("IN-C-FND-LO")]
            [IndexAttribute(83)]
            public string IN_C_FND_LO => string.Empty.Limit(12);

            [NameAttribute("IN-C-FND-HI")]
            [IndexAttribute(84)]
            public string IN_C_FND_HI => string.Empty.Limit(12);

            [NameAttribute("IN-C-PWR-FACT-RES-FND")]
            [IndexAttribute(85)]
            public string IN_C_PWR_FACT_RES_FND => string.Empty.Limit(12);

            [NameAttribute("IN-C-LEFT-LO")]
            [IndexAttribute(86)]
            public string IN_C_LEFT_LO => string.Empty.Limit(12);

            [NameAttribute("IN-C-LEFT-HI")]
            [IndexAttribute(87)]
            public string IN_C_LEFT_HI => string.Empty.Limit(12);

            [NameAttribute("IN-C-PWR-FACT-RES-LEFT")]
            [IndexAttribute(88)]
            public string IN_C_PWR_FACT_RES_LEFT => string.Empty.Limit(12);

            [NameAttribute("IN-REVLTN-FND-LO")]
            [IndexAttribute(89)]
            public string IN_REVLTN_FND_LO => string.Empty.Limit(12);

            [NameAttribute("IN-REVLTN-FND-HI")]
            [IndexAttribute(90)]
            public string IN_REVLTN_FND_HI => string.Empty.Limit(12);

            [NameAttribute("IN-REVLTN-PWR-FACT-RES-FND")]
            [IndexAttribute(91)]
            public string IN_REVLTN_PWR_FACT_RES_FND => string.Empty.Limit(12);

            [NameAttribute("IN-REVLTN-LEFT-LO")]
            [IndexAttribute(92)]
            public string IN_REVLTN_LEFT_LO => string.Empty.Limit(12);

            [NameAttribute("IN-REVLTN-LEFT-HI")]
            [IndexAttribute(93)]
            public string IN_REVLTN_LEFT_HI => string.Empty.Limit(12);

            [NameAttribute("IN-REVLTN-PWR-FACT-RES-LEF")]
            [IndexAttribute(94)]
            public string IN_REVLTN_PWR_FACT_RES_LEF => string.Empty.Limit(12);

            [NameAttribute("IN-STDCNS-FND-LO")]
            [IndexAttribute(95)]
            public string IN_STDCNS_FND_LO => string.Empty.Limit(12);

            [NameAttribute("IN-STDCNS-FND-HI")]
            [IndexAttribute(96)]
            public string IN_STDCNS_FND_HI => string.Empty.Limit(12);

            [NameAttribute("IN-STDCNS-PWR-FACT-RES-FND")]
            [IndexAttribute(97)]
            public string IN_STDCNS_PWR_FACT_RES_FND => string.Empty.Limit(12);

            [NameAttribute("IN-STDCNS-LEFT-LO")]
            [IndexAttribute(98)]
            public string IN_STDCNS_LEFT_LO => string.Empty.Limit(12);

            [NameAttribute("IN-STDCNS-LEFT-HI")]
            [IndexAttribute(99)]
            public string IN_STDCNS_LEFT_HI => string.Empty.Limit(12);

            [NameAttribute("IN-STDCNS-PWR-FACT-RES-LEFT")]
            [IndexAttribute(100)]
            public string IN_STDCNS_PWR_FACT_RES_LEFT => string.Empty.Limit(12);

            [NameAttribute("IN-OPEN-1")]
            [IndexAttribute(101)]
            public string IN_OPEN_1 => string.Empty.Limit(30);

            [NameAttribute("IN-OPEN-2")]
            [IndexAttribute(102)]
            public string IN_OPEN_2 => string.Empty.Limit(30);

            [NameAttribute("IN-OPEN-3")]
            [IndexAttribute(103)]
            public string IN_OPEN_3 => string.Empty.Limit(30);

            [NameAttribute("IN-OPEN-4")]
            [IndexAttribute(104)]
            public string IN_OPEN_4 => string.Empty.Limit(30);

            [NameAttribute("IN-OPEN-5")]
            [IndexAttribute(105)]
            public string IN_OPEN_5 => string.Empty.Limit(30);

            [NameAttribute("IN-OPEN-6")]
            [IndexAttribute(106)]
            public string IN_OPEN_6 => string.Empty.Limit(30);

            [NameAttribute("IN-OPEN-7")]
            [IndexAttribute(107)]
            public string IN_OPEN_7 => string.Empty.Limit(30);

            [NameAttribute("IN-OPEN-8")]
            [IndexAttribute(108)]
            public string IN_OPEN_8 => string.Empty.Limit(30);

            [NameAttribute("IN-OPEN-9")]
            [IndexAttribute(109)]
            public string IN_OPEN_9 => string.Empty.Limit(30);

            [NameAttribute("IN-OPEN-10")]
            [IndexAttribute(110)]
            public string IN_OPEN_10 => string.Empty.Limit(30);

            /// <summary>
            /// The asset's Class value is converted with ToString and then capped at 3 characters.
            /// </summary>
            public const int MeterClassMaxLength = 3;
            public static string MeterClassDefault
            {
                get { return string.Empty; }
            }

            [NameAttribute("IN-MTR-CLASS")]
            [IndexAttribute(111)]
            public string MeterClass
            {
                get { return _MeterClass_impl; }
                set { _MeterClass_impl = value?.Limit(MeterClassMaxLength) ?? string.Empty; }
            }

            [NameAttribute("IN-MTR-BASE-TYPE")]
            [IndexAttribute(112)]
            public string IN_MTR_BASE_TYPE => string.Empty.Limit(4);

            [NameAttribute("IN-AMR-MOD-TYPE")]
            [IndexAttribute(113)]
            public string IN_AMR_MOD_TYPE => string.Empty.Limit(MeterModelMaxLength);

            [NameAttribute("IN-AMR-RDG-CD")]
            [IndexAttribute(114)]
            public string IN_AMR_RDG_CD => string.Empty.Limit(5);

            [NameAttribute("IN-REM-INTER-DIS-TYPE")]
            [IndexAttribute(115)]
            public string IN_REM_INTER_DIS_TYPE => string.Empty.Limit(5);

            [NameAttribute("IN-REM-INTER-DIS-ID")]
            [IndexAttribute(116)]
            public string IN_REM_INTER_DIS_ID => string.Empty.Limit(39);

            [NameAttribute("IN-OMR-TYPE")]
            [IndexAttribute(117)]
            public string IN_OMR_TYPE => string.Empty.Limit(5);

            [NameAttribute("IN-OMR-ID3")]
            [IndexAttribute(118)]
            public string IN_OMR_ID3 => string.Empty.Limit(MeterModelMaxLength);

            [NameAttribute("IN-GRP-NBR")]
            [IndexAttribute(119)]
            public string IN_GRP_NBR => string.Empty.Limit(4);

            [NameAttribute("IN-OMR-ID4")]
            [IndexAttribute(120)]
            public string IN_OMR_ID4 => string.Empty.Limit(MeterModelMaxLength);

            [NameAttribute("IN-OMR-ID5")]
            [IndexAttribute(121)]
            public string IN_OMR_ID5 => string.Empty.Limit(MeterModelMaxLength);

            [NameAttribute("IN-OMR-ID6")]
            [IndexAttribute(122)]
            public string IN_OMR_ID6 => string.Empty.Limit(MeterModelMaxLength);

            [NameAttribute("IN-WATER-MTR-SZ")]
            [IndexAttribute(123)]
            public string IN_WATER_MTR_SZ => string.Empty.Limit(3);

            [NameAttribute("IN-MDM-MTR-SW")]
            [IndexAttribute(124)]
            public string IN_MDM_MTR_SW => string.Empty.Limit(1);

            [NameAttribute("IN-PART-NBR")]
            [IndexAttribute(125)]
            public string IN_PART_NBR => string.Empty.Limit(MeterNoMaxLength);

            [NameAttribute("IN-COST-OF-METER-BASE")]
            [IndexAttribute(126)]
            public string IN_COST_OF_METER_BASE => string.Empty.Limit(13);

            [NameAttribute("IN-KVA-RES-FND")]
            [IndexAttribute(127)]
            public string IN_KVA_RES_FND => string.Empty.Limit(6);

            /// <summary>
            /// Six characters, the narrowest of the measured-value columns.
            /// </summary>
            public const int KvaResultsLeftMaxLength = 6;
            public static string KvaResultsLeftDefault
            {
                get { return string.Empty; }
            }

            /// <summary>
            /// Filled with the apparent power value divided by 1000. It is column 128, far from the
            /// other measured values.
            /// </summary>
            [NameAttribute("IN-KVA-RES-LEFT")]
            [IndexAttribute(128)]
            public string KvaResultsLeft
            {
                get { return _KvaResultsLeft_impl; }
                set { _KvaResultsLeft_impl = value?.Limit(KvaResultsLeftMaxLength) ?? string.Empty; }
            }

            [NameAttribute("IN-RETIRED-DATE")]
            [IndexAttribute(129)]
            public string IN_RETIRED_DATE => string.Empty.Limit(8);

            [NameAttribute("IN-KVA-RDG-FND")]
            [IndexAttribute(130)]
            public string IN_KVA_RDG_FND => string.Empty.Limit(11);

            [NameAttribute("IN-KVA-RDG-LEFT")]
            [IndexAttribute(131)]
            public string IN_KVA_RDG_LEFT => string.Empty.Limit(11);

            [NameAttribute("IN-RES-CD")]
            [IndexAttribute(132)]
            public string IN_RES_CD => string.Empty.Limit(2);

            [NameAttribute("IN-FMW-VER")]
            [IndexAttribute(133)]
            public string IN_FMW_VER => string.Empty.Limit(20);

            [NameAttribute("IN-BATT-INSTL-DT")]
            [IndexAttribute(134)]
            public string IN_BATT_INSTL_DT => string.Empty.Limit(8);

            [NameAttribute("IN-RDG-DVC-CD")]
            [IndexAttribute(135)]
            public string IN_RDG_DVC_CD => string.Empty.Limit(2);

            [NameAttribute("IN-MFD-DT")]
            [IndexAttribute(136)]
            public string IN_MFD_DT => string.Empty.Limit(8);

            [NameAttribute("IN-VOLT-RANGE")]
            [IndexAttribute(137)]
            public string IN_VOLT_RANGE => string.Empty.Limit(MeterModelMaxLength);

            [NameAttribute("IN-READ-TRUNC-CD")]
            [IndexAttribute(138)]
            public string IN_READ_TRUNC_CD => string.Empty.Limit(2);

            /// <summary>
            /// Index 1 puts this column first in every row, even though it is declared last. The
            /// value is read from IvueSettings on every get, so it reflects the setting at the time
            /// the row is written.
            /// </summary>
            [NameAttribute("IN-TYPE-SRV-GRP")]
            [IndexAttribute(1)]
            public string ServiceType => IvueSettings.Default.ServiceType.Limit(5);

            /// <summary>
            /// The backing fields start at their column defaults trimmed to width. These
            /// initializers run before any object initializer, so CreateCsvRecordMeter's
            /// assignments replace them, while unassigned fields keep these values.
            /// </summary>
            private string _MeterNo_impl = MeterNoDefault.Limit(MeterNoMaxLength);
            private string _TestDate_impl = TestDateDefault.Limit(TestDateMaxLength);
            private string _TesterInitial_impl = TesterInitialDefault.Limit(TesterInitialMaxLength);
            private string _TesterComments_impl = TesterCommentsDefault.Limit(TesterCommentsMaxLength);
            private string _Kwh_impl = KwhDefault.Limit(KwhMaxLength);
            private string _Pf_impl = PfDefault.Limit(PfMaxLength);
            private string _FullLoadResults_impl = FullLoadResultsDefault.Limit(FullLoadResultsMaxLength);
            private string _LightLoadResults_impl = LightLoadResultsDefault.Limit(LightLoadResultsMaxLength);
            private string _KvarResultsLeft_impl = KvarResultsLeftDefault.Limit(KvarResultsLeftMaxLength);
            /// <summary>
            /// Reads Settings.Default.DefaultMeterKt through MeterKtDefault each time a record is
            /// created, trimmed to 6 characters.
            /// </summary>
            private string _MeterKt_impl = MeterKtDefault.Limit(MeterKtMaxLength);
            private string _MeterVolts_impl = MeterVoltsDefault.Limit(MeterVoltsMaxLength);
            private string _MeterManufacturer_impl = MeterManufacturerDefault.Limit(MeterManufacturerMaxLength);
            private string _MeterModel_impl = MeterModelDefault.Limit(MeterModelMaxLength);
            private string _DueDate_impl = DueDateDefault.Limit(DueDateMaxLength);
            private string _MeterClass_impl = MeterClassDefault.Limit(MeterClassMaxLength);
            private string _KvaResultsLeft_impl = KvaResultsLeftDefault.Limit(KvaResultsLeftMaxLength);

        }
    }
}
