/*
 * Turns component master test records into rows of a fixed 138-column comma-separated file,
 * written to a file the caller picks. ExportTestDataAsync asks the file selector for a target and
 * runs ProcessPhantomLoadTests, which builds one CsvRecord per meter test group. It then hands
 * those rows to CsvHelper and counts them as they are written. Each row starts in
 * CreateCsvRecordMeter with the meter's identity and nameplate data, then takes registration,
 * power factor, kVAR and kVA values from tests whose labels match the two labels in the shared
 * settings. CsvRecord applies each column's width in its setters, so values are limited however
 * they arrive. A settings change handler keeps a formatted sample date in step with the configured
 * date format.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CsvHelper;
using CsvHelper.Configuration;
using CsvHelper.Configuration.Attributes;
using Newtonsoft.Json.Linq;
using Zaldefen.Common.Collections;
using Zaldefen.Common.Services;
using Zaldefen.Common.Util;
using ObveDex.Data;
using ObveDex.Data.Entities;
using ObveDex.Data.Entities.Componants;
using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Tests;
using ObveDex.Extensions;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export.Vendor
{
    /// <summary>
    /// Derives from ExportServiceBase, whose OnPropertyChanged the two notifying properties below
    /// call. It implements the component test export contract through ExportTestDataAsync and the
    /// ShowConfigurable event.
    /// </summary>
    [Display(Name = "NISC/iVue .csv")]
    [ConfigurationPanelLocator(
        typeof(IvueOptionsPanel)
    )]
    [ZaldefenPlugin("55DCBB33-D0CE-43FA-948A-D94044077663")]
    public class IvueTestDataExportServiceMeterCmp : ExportServiceBase, IComponantTestDataExportService
    {
        /// <summary>
        /// Backing field for HasHeader, which ExportTestDataAsync passes to CsvHelper to decide
        /// whether a header row is written.
        /// </summary>
        private bool hasHeader;
        /// <summary>
        /// Backing field for SampleDateString, filled by the constructor and again each time the
        /// settings date format changes.
        /// </summary>
        private string sampleDateString;

        /// <summary>
        /// Fixed instant used only to show the configured date format. It is built from a UTC
        /// DateTime, so it carries a zero offset, while exported test dates are rendered from local
        /// time. A format containing zzz therefore shows +00:00 here even when exported rows show
        /// the local offset.
        /// </summary>
        public static DateTimeOffset SampleDateTime { get; } =
            new DateTime(1997, 08, 29, 07, 14, 35, DateTimeKind.Utc);

        /// <summary>
        /// Notifying property. The equality check in the setter means OnPropertyChanged fires only
        /// on a real change, so assigning the same value twice raises one notification, not two.
        /// </summary>
        public bool HasHeader
        {
            get { return hasHeader; }
            private set
            {
                if (value == hasHeader) return;
                hasHeader = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The current date format applied to SampleDateTime, limited to TestDateMaxLength (14),
        /// the same width the TestDate column applies to real test dates.
        /// </summary>
        public string SampleDateString
        {
            get { return sampleDateString; }
            private set
            {
                // String == compares by value, so reformatting that produces the same text does
                // not notify listeners.
                if (value == sampleDateString) return;
                sampleDateString = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Subscribes before computing the first sample, so the sample exists from construction on
        /// and follows every later format change. The settings object is static, so its event keeps
        /// a reference to this instance from here on.
        /// </summary>
        public IvueTestDataExportServiceMeterCmp()
        {
            IvueSettings.Default.PropertyChanged += Default_PropertyChanged;
            UpdateSampleDateString();
        }

        /// <summary>
        /// Only a DateTimeFormat change affects the sample; every other settings change falls
        /// through the switch. The load labels are not cached here, because ProcessPhantomLoadTests
        /// reads them from the settings on each test it checks.
        /// </summary>
        private void Default_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(IvueSettings.DateTimeFormat):
                    UpdateSampleDateString();
                    break;
            }
        }

        private void UpdateSampleDateString()
        {
            // DateTimeOffset.ToString with the settings format uses the current culture for names
            // and separators. A format string that .NET cannot parse throws FormatException, here
            // inside the constructor or the change handler.
            SampleDateString = SampleDateTime.ToString(IvueSettings.Default.DateTimeFormat).Limit(CsvRecord.TestDateMaxLength);
        }

        /// <summary>
        /// Lazy iterator: nothing runs until the result is enumerated, and each enumeration
        /// rebuilds every record from scratch. For each master record it gathers the test groups of
        /// its meter component tests and yields one CsvRecord per group. A master record with no
        /// meter component tests yields no row.
        /// </summary>
        IEnumerable<CsvRecord> ProcessPhantomLoadTests(IEnumerable<PrmComponentMasterTestRecord> records)
        {
            foreach (var mtr in records)
            {
                // Select yields one group per meter test, so a group holding several meter tests
                // appears several times before Unique, keyed on the group Id, is applied. Tests of
                // other types are filtered out before their groups are looked at.
                var groups = mtr.ComponentTests.Where(c=> c is PrmMeterComponentTest).Cast<PrmMeterComponentTest>()
                    .Select(c => c.TestGroup).Unique(c => c.Id);
                
                // Each pass of this loop produces exactly one output row for the group.
                foreach (var grp in groups)
                {
                    // A fresh record per group, so values from one group never carry into the
                    // next. The meter fields come from the master record, not from the group.
                    var rec = CreateCsvRecordMeter(mtr);

                    // Walks every test in the group, not only the ones the master record listed,
                    // so a group's light-load and full-load tests both feed the single row built
                    // above.
                    foreach (var test in grp.Tests)
                    {
                        switch (test)
                        {
                            case PrmMeterComponentTest pmct:
                                // Labels are compared with ==, which is ordinal and
                                // case-sensitive. A test whose label differs from the configured
                                // light label only by case or a trailing space fills neither
                                // result column. If both settings hold the same text, only this
                                // light branch runs for matching tests.
                                if (pmct.Label == IvueSettings.Default.PhantomLoadLabelLight)
                                {
                                    // Percent registration is formatted with the arguments 7 and
                                    // 2, and the LightLoadResults setter then limits the result to
                                    // 12 characters.
                                    rec.LightLoadResults = Formatters.IvueFormatNumber(pmct.PercentRegistration,
                                        7, 2);
                                }
                                else if (pmct.Label == IvueSettings.Default.PhantomLoadLabelFull)
                                {
                                    // Only a full-load test supplies power factor, kVAR and kVA,
                                    // so a group without one keeps those three columns at their
                                    // defaults. If a group holds several full-load tests, each
                                    // overwrites the last and the final one in Tests wins.
                                    rec.FullLoadResults = Formatters.IvueFormatNumber(pmct.PercentRegistration,
                                        7, 2);
                                    // Power factor is formatted with 3 and 4, and the Pf setter
                                    // then limits the result to 8 characters.
                                    rec.Pf = Formatters.IvueFormatNumber(pmct.PfSys, 3, 4);
                                    // VarSys is divided by 1000.0 before formatting, so 2500
                                    // becomes 2.5 and 12000 becomes 12. The double division keeps
                                    // the fraction even for whole-number inputs. The
                                    // KvarResultsLeft setter then limits the text to 7 characters.
                                    rec.KvarResultsLeft =
                                        Formatters.IvueFormatNumber(pmct.VarSys / 1000.0, 9, 2);
                                    // VaSys gets the same division, so 4800 becomes 4.8. The
                                    // KvaResultsLeft setter then limits the text to 6 characters.
                                    rec.KvaResultsLeft =
                                        Formatters.IvueFormatNumber(pmct.VaSys / 1000.0, 9, 2);
                                }

                                break;
                            // Tests of any other type are skipped. Continue inside this switch
                            // moves the enclosing foreach to the next test in the group.
                            default:
                                continue;
                        }
                    }
                    // Called once per record, after all of the group's tests are applied and
                    // before the record is yielded, with the same master record that built it.
                    AssignCommonTestFields(rec, mtr);
                    // Each record is handed out as soon as its group is done, so CsvHelper writes
                    // a row before later groups are read.
                    yield return rec;
                }
            }
        }

        /// <summary>
        /// Builds a record holding the master record's comment, local creation time and meter
        /// nameplate values, and leaves the result columns for ProcessPhantomLoadTests. Several
        /// values get a width here and again from the setter. The meter number, for example, is
        /// limited to 10 here before the setter's 15 applies, so its effective width is 10.
        /// MeterComponent and LatestVersion are dereferenced with no null check, so a master record
        /// lacking either throws NullReferenceException. A null comment or a missing manufacturer
        /// or manufacturer name becomes string.Empty instead.
        /// </summary>
        private CsvRecord CreateCsvRecordMeter(PrmComponentMasterTestRecord mtr)
        {
            // Object initializer values are assigned after the field initializers run, so each one
            // replaces that column's default. TestDate uses Created converted to local time with
            // the configured format. For example, yyyyMMddHHmmss produces exactly 14 characters,
            // and longer output is limited to 14 by the setter. MeterVolts passes
            // MeterVoltsMaxLength as the formatter's width with 0 decimals, and Kt is formatted
            // with 3 and 2.
            return new CsvRecord()
            {
                TesterComments = ((mtr.Comment)?.Limit(CsvRecord.TesterCommentsMaxLength)) ?? string.Empty,
                TestDate = mtr.Created.LocalDateTime.ToString(IvueSettings.Default.DateTimeFormat),
                DueDate = "",
                MeterNo = mtr.ComponentSN.Limit(10) ?? string.Empty,
                MeterModel = mtr.MeterComponent.LatestVersion.Model.Limit(CsvRecord.MeterModelMaxLength),
                MeterVolts = Formatters.IvueFormatNumber(mtr.MeterComponent.LatestVersion.Voltage, CsvRecord.MeterVoltsMaxLength, 0),
                MeterManufacturer =mtr.MeterComponent.LatestVersion.Component.Manufacturer?.Name?.Limit(CsvRecord.MeterManufacturerMaxLength) ?? string.Empty,
                MeterKt = Formatters.IvueFormatNumber(mtr.MeterComponent.LatestVersion.Kt, 3, 2),
                MeterClass = mtr.MeterComponent.LatestVersion.Class.ToString().Limit(CsvRecord.MeterClassMaxLength) ?? string.Empty,
                TesterInitial = FindInitial("")
            };
        }

        void AssignCommonTestFields(CsvRecord rec, PrmComponentMasterTestRecord mtr)
        {
        }

        /// <summary>
        /// Returns an invariant-culture configuration whose header flag is read from the
        /// IncludeHeaders setting at call time. It is virtual, so a derived exporter can replace
        /// it.
        /// </summary>
        public virtual CsvConfiguration GetCsvConfig()
        {
            return new CsvConfiguration(CultureInfo.InvariantCulture)
            {
                HasHeaderRecord = IvueSettings.Default.IncludeHeaders,
            };
        }

        /// <summary>
        /// Delegates to the GetInitials extension. The TesterInitial setter then limits the result
        /// to 3 characters.
        /// </summary>
        protected string FindInitial(string name)
        {
            return name.GetInitials();
        }

        /// <summary>
        /// Gets a target from the file selector, overwrites it with the CSV rows and returns the
        /// same FileSystemInfo. It returns null without touching any file when the selector yields
        /// null.
        /// </summary>
        public async Task<FileSystemInfo> ExportTestDataAsync(IEnumerable<PrmComponentMasterTestRecord> records, IComponantTestDataExportService.FileSelector fileSelector, IComponantTestDataExportService.DirectorySelector directorySelector)
        {
            // The tuple hands the selector the localized file type name and the csv extension.
            if (fileSelector == null) return null;
            var fi = await fileSelector.Invoke(Tuple.Create(Strings.FileType_iVue, "csv"));
            if (fi == null)
                return null;
            // With append set to false, an existing file is truncated as soon as this line runs.
            // StreamWriter writes UTF-8 without a byte order mark by default.
            using var sw = new StreamWriter(fi.FullName, false);
            HasHeader = IvueSettings.Default.IncludeHeaders;
            
            // Passing true as leaveOpen stops CsvWriter from closing sw. The using declarations
            // dispose in reverse order, so csv flushes its buffer into sw first and sw then closes
            // the file. Invariant culture affects only CsvHelper's own conversions; every column
            // is already a string, so dates and numbers keep the formatting applied earlier.
            using var csv = new CsvWriter(sw, new CsvConfiguration(CultureInfo.InvariantCulture)
            {
                HasHeaderRecord = this.HasHeader,
            }, true);
            // Counts rows actually handed to the writer; it rises only inside the Select below.
            var count = 0;
            // testRecords is the lazy iterator, not a list. Count() runs it to the end once to
            // test for rows, and WriteRecords runs it a second time, building every record again
            // and reading the settings again.
            var testRecords = ProcessPhantomLoadTests(records);
            // With no rows, WriteRecords is never called. The header row is written by
            // WriteRecords, so the truncated file stays empty even when HasHeader is true.
            if (testRecords.Count() != 0)
            {
                // Select wraps the iterator so count rises as CsvHelper pulls each record.
                // CsvHelper orders the columns by their Index attributes and takes header text
                // from their Name attributes.
                csv.WriteRecords(testRecords.Select(x =>
                {
                    count++;
                    return x;
                }));
            }

            // The count goes to the System.Diagnostics trace listeners; an export with no rows
            // reports 0.
            Trace.WriteLine($"Exported {count} records.");
            return fi;
        }

        /// <summary>
        /// This exporter takes component records only; site master records go to IvueTestDataExportService.
        /// </summary>
        public override Task<FileSystemInfo> ExportTestDataAsync(IEnumerable<MasterTestRecord> records, ITestDataExportService.FileSelector fileSelector, ITestDataExportService.DirectorySelector directorySelector) => throw new NotSupportedException();

        public event EventHandler<IComponantTestDataExportService.IConfigurable> ShowConfigurable;

        /// <summary>
        /// One output row. Each column has a Name for its header and an Index for its position. The
        /// indexes run from 1 to 138 with no gaps, so every row has 138 fields in the same order.
        /// Settable properties back the columns this exporter fills. Getter-only properties return
        /// a fixed value built from string.Empty and a width, so those columns appear in every row
        /// but carry no test data.
        /// </summary>
        public class CsvRecord
        {
            /// <summary>
            /// Every settable column follows the same pattern: a MaxLength constant, and a property
            /// whose setter maps null to string.Empty and passes any other value through Limit with
            /// that constant. It also has a static Default that seeds the backing field declared
            /// further down. To change a column's width, change only its constant.
            /// </summary>
            public const int MeterNoMaxLength = 15;
            [Name("IN-MTR-NBR")]
            [Index(2)]
            public string MeterNo
            {
                get { return _MeterNo_impl; }
                // A null value is stored as string.Empty, so assigning null never makes the getter
                // return null.
                set { _MeterNo_impl = value?.Limit(MeterNoMaxLength) ?? string.Empty; }
            }
            /// <summary>
            /// Read by the _MeterNo_impl field initializer each time a record is created.
            /// </summary>
            public static string MeterNoDefault
            {
                get { return string.Empty; }
            }

            /// <summary>
            /// The same constant limits SampleDateString, so the sample and the exported column
            /// share one width.
            /// </summary>
            public const int TestDateMaxLength = 14;
            [Name("IN-TEST-DATE")]
            [Index(3)]
            public string TestDate
            {
                get { return _TestDate_impl; }
                set { _TestDate_impl = value?.Limit(TestDateMaxLength) ?? string.Empty; }
            }
            public static string TestDateDefault
            {
                get { return string.Empty; }
            }

            /// <summary>
            /// Filled by CreateCsvRecordMeter from FindInitial.
            /// </summary>
            public const int TesterInitialMaxLength = 3;
            [Name("IN-TESTER-INTL")]
            [Index(14)]
            public string TesterInitial
            {
                get { return _TesterInitial_impl; }
                set { _TesterInitial_impl = value?.Limit(TesterInitialMaxLength) ?? string.Empty; }
            }
            public static string TesterInitialDefault
            {
                get { return string.Empty; }
            }

            /// <summary>
            /// CreateCsvRecordMeter applies 30 before assigning, which equals this width, so the
            /// setter changes nothing further there.
            /// </summary>
            public const int TesterCommentsMaxLength = 30;
            [Name("IN-RMKS")]
            [Index(16)]
            public string TesterComments
            {
                get { return _TesterComments_impl; }
                set { _TesterComments_impl = value?.Limit(TesterCommentsMaxLength) ?? string.Empty; }
            }
            public static string TesterCommentsDefault
            {
                get { return string.Empty; }
            }

            public const int KwhMaxLength = 9;
            [Name("IN-KWH-RDG-LEFT")]
            [Index(17)]
            public string Kwh
            {
                get { return _Kwh_impl; }
                set { _Kwh_impl = value?.Limit(KwhMaxLength) ?? string.Empty; }
            }
            public static string KwhDefault
            {
                get { return string.Empty; }
            }

            /// <summary>
            /// Set only from full-load tests in ProcessPhantomLoadTests.
            /// </summary>
            public const int PfMaxLength = 8;
            [Name("IN-PWR-FACT-PEN-LEFT")]
            [Index(20)]
            public string Pf
            {
                get { return _Pf_impl; }
                set { _Pf_impl = value?.Limit(PfMaxLength) ?? string.Empty; }
            }
            public static string PfDefault
            {
                get { return string.Empty; }
            }

            /// <summary>
            /// Filled from the percent registration of the test whose label matches the configured
            /// full-load label.
            /// </summary>
            public const int FullLoadResultsMaxLength = 12;
            [Name("IN-RES-LEFT-HI")]
            [Index(21)]
            public string FullLoadResults
            {
                get { return _FullLoadResults_impl; }
                set { _FullLoadResults_impl = value?.Limit(FullLoadResultsMaxLength) ?? string.Empty; }
            }
            public static string FullLoadResultsDefault
            {
                get { return string.Empty; }
            }

            /// <summary>
            /// Filled from the percent registration of the test whose label matches the configured
            /// light-load label.
            /// </summary>
            public const int LightLoadResultsMaxLength = 12;
            [Name("IN-RES-LEFT-LO")]
            [Index(22)]
            public string LightLoadResults
            {
                get { return _LightLoadResults_impl; }
                set { _LightLoadResults_impl = value?.Limit(LightLoadResultsMaxLength) ?? string.Empty; }
            }
            public static string LightLoadResultsDefault
            {
                get { return string.Empty; }
            }

            /// <summary>
            /// Holds VarSys divided by 1000, formatted, from the full-load test.
            /// </summary>
            public const int KvarResultsLeftMaxLength = 7;
            [Name("IN-KVAR-RES-LEFT")]
            [Index(25)]
            public string KvarResultsLeft
            {
                get { return _KvarResultsLeft_impl; }
                set { _KvarResultsLeft_impl = value?.Limit(KvarResultsLeftMaxLength) ?? string.Empty; }
            }
            public static string KvarResultsLeftDefault
            {
                get { return string.Empty; }
            }

            public const int MeterKtMaxLength = 6;
            [Name("IN-MTR-KH")]
            [Index(37)]
            public string MeterKt
            {
                get { return _MeterKt_impl; }
                set { _MeterKt_impl = value?.Limit(MeterKtMaxLength) ?? string.Empty; }
            }
            /// <summary>
            /// The only default that is not string.Empty: DefaultMeterKt from the settings,
            /// converted with ToString. For a numeric setting, ToString uses the current culture,
            /// so 7.2 can come out as 7,2 under a comma-decimal culture. CreateCsvRecordMeter
            /// always assigns MeterKt, so this default reaches the file only for records built some
            /// other way.
            /// </summary>
            public static string MeterKtDefault
            {
                get { return Settings.Default.DefaultMeterKt.ToString(); }
            }

            /// <summary>
            /// CreateCsvRecordMeter also passes this constant as the formatter's width argument.
            /// </summary>
            public const int MeterVoltsMaxLength = 5;
            [Name("IN-MTR-VOLTS")]
            [Index(44)]
            public string MeterVolts
            {
                get { return _MeterVolts_impl; }
                set { _MeterVolts_impl = value?.Limit(MeterVoltsMaxLength) ?? string.Empty; }
            }
            public static string MeterVoltsDefault
            {
                get { return string.Empty; }
            }

            /// <summary>
            /// Only 3 characters, so a longer manufacturer name is limited to 3 by the setter.
            /// </summary>
            public const int MeterManufacturerMaxLength = 3;
            [Name("IN-MFG")]
            [Index(45)]
            public string MeterManufacturer
            {
                get { return _MeterManufacturer_impl; }
                set { _MeterManufacturer_impl = value?.Limit(MeterManufacturerMaxLength) ?? string.Empty; }
            }
            public static string MeterManufacturerDefault
            {
                get { return string.Empty; }
            }

            public const int MeterModelMaxLength = 10;
            [Name("IN-TYPE-DESC")]
            [Index(46)]
            public string MeterModel
            {
                get { return _MeterModel_impl; }
                set
                {
                    _MeterModel_impl = value?.Limit(MeterModelMaxLength) ?? string.Empty;
                }
            }
            public static string MeterModelDefault
            {
                get { return string.Empty; }
            }

            /// <summary>
            /// CreateCsvRecordMeter assigns an empty string here.
            /// </summary>
            public const int DueDateMaxLength = 8;
            [Name("IN-TEST-DUE-DT")]
            [Index(50)]
            public string DueDate
            {
                get { return _DueDate_impl; }
                set { _DueDate_impl = value?.Limit(DueDateMaxLength) ?? string.Empty; }
            }
            public static string DueDateDefault
            {
                get { return string.Empty; }
            }

            /// <summary>
            /// Index 111 places this column between IN-OPEN-10 and IN-MTR-BASE-TYPE, far from the
            /// other meter columns. The value is the class's ToString result.
            /// </summary>
            public const int MeterClassMaxLength = 3;
            [Name("IN-MTR-CLASS")]
            [Index(111)]
            public string MeterClass
            {
                get { return _MeterClass_impl; }
                set
                {
                    _MeterClass_impl = value?.Limit(MeterClassMaxLength) ?? string.Empty;
                }
            }
            public static string MeterClassDefault
            {
                get { return string.Empty; }
            }

            /// <summary>
            /// Index 128 places this column between IN-KVA-RES-FND and IN-RETIRED-DATE. It holds
            /// VaSys divided by 1000, formatted, from the full-load test.
            /// </summary>
            public const int KvaResultsLeftMaxLength = 6;
            [Name("IN-KVA-RES-LEFT")]
            [Index(128)]
            public string KvaResultsLeft
            {
                get { return _KvaResultsLeft_impl; }
                set { _KvaResultsLeft_impl = value?.Limit(KvaResultsLeftMaxLength) ?? string.Empty; }
            }
            public static string KvaResultsLeftDefault
            {
                get { return string.Empty; }
            }

            /// <summary>
            /// Field initializers run before the object initializer in CreateCsvRecordMeter, so
            /// every column starts at its limited default and the assignments there replace it.
            /// Each initializer calls its static Default getter, so the MeterKt setting is read
            /// again for every new record.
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
            private string _MeterKt_impl = MeterKtDefault.Limit(MeterKtMaxLength);
            private string _MeterVolts_impl = MeterVoltsDefault.Limit(MeterVoltsMaxLength);
            private string _MeterManufacturer_impl = MeterManufacturerDefault.Limit(MeterManufacturerMaxLength);
            private string _MeterModel_impl = MeterModelDefault.Limit(MeterModelMaxLength);
            private string _DueDate_impl = DueDateDefault.Limit(DueDateMaxLength);
            private string _MeterClass_impl = MeterClassDefault.Limit(MeterClassMaxLength);
            private string _KvaResultsLeft_impl = KvaResultsLeftDefault.Limit(KvaResultsLeftMaxLength);

            /// <summary>
            /// From here on come the columns this exporter never fills. Each getter passes
            /// string.Empty through Limit with the column's width written as a literal. CsvHelper
            /// still writes getter-only properties, so each of these takes its place in every row.
            /// </summary>
            [Name("IN-KWH-RDG-FND")]
            [Index(4)]
            public string IN_KWH_RDG_FND
            {
                get { return string.Empty.Limit(9); }
            }

            /// <summary>
            /// Indexes 4 through 13 sit between TestDate and TesterInitial. Changing any Index here
            /// moves that column in the file.
            /// </summary>
            [Name("IN-DMD-RDG-FND")]
            [Index(5)]
            public string IN_DMD_RDG_FND
            {
                get { return string.Empty.Limit(10); }
            }

            [Name("IN-KVAR-RDG-FND")]
            [Index(6)]
            public string IN_KVAR_RDG_FND
            {
                get { return string.Empty.Limit(9); }
            }

            [Name("IN-PWR-FACT-RES-FND")]
            [Index(7)]
            public string IN_PWR_FACT_RES_FND
            {
                get { return string.Empty.Limit(8); }
            }

            [Name("IN-RES-FND-HI")]
            [Index(8)]
            public string IN_RES_FND_HI
            {
                get { return string.Empty.Limit(10); }
            }

            [Name("IN-RES-FND-LO")]
            [Index(9)]
            public string IN_RES_FND_LO
            {
                get { return string.Empty.Limit(10); }
            }

            [Name("IN-LT-LD-RES-FND")]
            [Index(10)]
            public string IN_LT_LD_RES_FND
            {
                get { return string.Empty.Limit(10); }
            }

            [Name("IN-DMD-RES-FND")]
            [Index(11)]
            public string IN_DMD_RES_FND
            {
                get { return string.Empty.Limit(7); }
            }

            [Name("IN-KVAR-RES-FND")]
            [Index(12)]
            public string IN_KVAR_RES_FND
            {
                get { return string.Empty.Limit(6); }
            }

            [Name("IN-REASON-FOR-TEST")]
            [Index(13)]
            public string IN_REASON_FOR_TEST
            {
                get { return string.Empty.Limit(2); }
            }

            [Name("IN-TEST-CMPY")]
            [Index(15)]
            public string IN_TEST_CMPY
            {
                get { return string.Empty.Limit(3); }
            }

            [Name("IN-DMD-RDG-LEFT")]
            [Index(18)]
            public string IN_DMD_RDG_LEFT
            {
                get { return string.Empty.Limit(11); }
            }

            [Name("IN-KVAR-RDG-LEFT")]
            [Index(19)]
            public string IN_KVAR_RDG_LEFT
            {
                get { return string.Empty.Limit(9); }
            }

            [Name("IN-LT-LD-RES-LEFT")]
            [Index(23)]
            public string IN_LT_LD_RES_LEFT
            {
                get { return string.Empty.Limit(6); }
            }

            [Name("IN-DMD-RES-LEFT")]
            [Index(24)]
            public string IN_DMD_RES_LEFT
            {
                get { return string.Empty.Limit(6); }
            }

            [Name("IN-REVLTN-PER-MIN")]
            [Index(26)]
            public string IN_REVLTN_PER_MIN
            {
                get { return string.Empty.Limit(10); }
            }

            [Name("IN-REBUILT-DT")]
            [Index(27)]
            public string IN_REBUILT_DT
            {
                get { return string.Empty.Limit(8); }
            }

            [Name("IN-MTR-NBR-SEC")]
            [Index(28)]
            public string IN_MTR_NBR_SEC
            {
                get { return string.Empty.Limit(15); }
            }

            /// <summary>
            /// The header is IN-MTR-TYPE even though the property is called MeterType. CsvHelper
            /// uses the Name attribute, so the property name never appears in the file.
            /// </summary>
            [Name("IN-MTR-TYPE")]
            [Index(29)]
            public string MeterType
            {
                get { return string.Empty.Limit(1); }
            }

            [Name("IN-MTR-DIALS")]
            [Index(30)]
            public string IN_MTR_DIALS
            {
                get { return string.Empty.Limit(1); }
            }

            [Name("IN-TYPE-DIALS")]
            [Index(31)]
            public string IN_TYPE_DIALS
            {
                get { return string.Empty.Limit(1); }
            }

            [Name("IN-KVAR-DIALS")]
            [Index(32)]
            public string IN_KVAR_DIALS
            {
                get { return string.Empty.Limit(1); }
            }

            [Name("IN-INT-MULT")]
            [Index(33)]
            public string IN_INT_MULT
            {
                get { return string.Empty.Limit(11); }
            }

            [Name("IN-INT-DMD-MULT")]
            [Index(34)]
            public string IN_INT_DMD_MULT
            {
                get { return string.Empty.Limit(11); }
            }

            [Name("IN-PO-PUR-DT")]
            [Index(35)]
            public string IN_PO_PUR_DT
            {
                get { return string.Empty.Limit(8); }
            }

            [Name("IN-PO-NBR")]
            [Index(36)]
            public string IN_PO_NBR
            {
                get { return string.Empty.Limit(10); }
            }

            [Name("IN-MTR-COST")]
            [Index(38)]
            public string IN_MTR_COST
            {
                get { return string.Empty.Limit(9); }
            }

            [Name("IN-MTR-REG-RATIO")]
            [Index(39)]
            public string IN_MTR_REG_RATIO
            {
                get { return string.Empty.Limit(10); }
            }

            [Name("IN-MTR-PHS")]
            [Index(40)]
            public string IN_MTR_PHS
            {
                get { return string.Empty.Limit(1); }
            }

            [Name("IN-MTR-WIRES")]
            [Index(41)]
            public string IN_MTR_WIRES
            {
                get { return string.Empty.Limit(2); }
            }

            [Name("IN-STRG-LOC")]
            [Index(42)]
            public string IN_STRG_LOC
            {
                get { return string.Empty.Limit(4); }
            }

            [Name("IN-MTR-AMPS")]
            [Index(43)]
            public string IN_MTR_AMPS
            {
                get { return string.Empty.Limit(5); }
            }

            [Name("IN-MTR-FORM-NBR")]
            [Index(47)]
            public string IN_MTR_FORM_NBR
            {
                get { return string.Empty.Limit(8); }
            }

            [Name("IN-MISC-1")]
            [Index(48)]
            public string IN_MISC_1
            {
                get { return string.Empty.Limit(30); }
            }

            [Name("IN-TEST-FREQ")]
            [Index(49)]
            public string IN_TEST_FREQ
            {
                get { return string.Empty.Limit(2); }
            }

            [Name("IN-OMR-ID")]
            [Index(51)]
            public string IN_OMR_ID
            {
                get { return string.Empty.Limit(10); }
            }

            [Name("IN-TAMPER-FLAG")]
            [Index(52)]
            public string IN_TAMPER_FLAG
            {
                get { return string.Empty.Limit(1); }
            }

            [Name("IN-TAMPER-CD1")]
            [Index(53)]
            public string IN_TAMPER_CD1
            {
                get { return string.Empty.Limit(2); }
            }

            [Name("IN-TAMPER-CD2")]
            [Index(54)]
            public string IN_TAMPER_CD2
            {
                get { return string.Empty.Limit(2); }
            }

            [Name("IN-JUNK-FLAG")]
            [Index(55)]
            public string IN_JUNK_FLAG
            {
                get { return string.Empty.Limit(1); }
            }

            [Name("IN-OMR-ID-2")]
            [Index(56)]
            public string IN_OMR_ID_2
            {
                get { return string.Empty.Limit(10); }
            }

            [Name("IN-MTR-INSTL-COST")]
            [Index(57)]
            public string IN_MTR_INSTL_COST
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-MTR-SEAL-NBR")]
            [Index(58)]
            public string IN_MTR_SEAL_NBR
            {
                get { return string.Empty.Limit(8); }
            }

            [Name("IN-MTR-SEAL-DT")]
            [Index(59)]
            public string IN_MTR_SEAL_DT
            {
                get { return string.Empty.Limit(8); }
            }

            [Name("IN-MTR-KE")]
            [Index(60)]
            public string IN_MTR_KE
            {
                get { return string.Empty.Limit(6); }
            }

            [Name("IN-MTR-STAT-CD")]
            [Index(61)]
            public string IN_MTR_STAT_CD
            {
                get { return string.Empty.Limit(1); }
            }

            [Name("IN-AMI-TYPE")]
            [Index(62)]
            public string IN_AMI_TYPE
            {
                get { return string.Empty.Limit(5); }
            }

            [Name("IN-AMI-TRANSPONDER-ID")]
            [Index(63)]
            public string IN_AMI_TRANSPONDER_ID
            {
                // The widest fixed column, with a width of 64.
                get { return string.Empty.Limit(64); }
            }

            [Name("IN-AMI-PORT-NBR")]
            [Index(64)]
            public string IN_AMI_PORT_NBR
            {
                get { return string.Empty.Limit(1); }
            }

            [Name("IN-AMPS-FND-LO")]
            [Index(65)]
            public string IN_AMPS_FND_LO
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-SMPS-FND-HI")]
            [Index(66)]
            public string IN_SMPS_FND_HI
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-AMPS-PWR-FACT-RES-FND")]
            [Index(67)]
            public string IN_AMPS_PWR_FACT_RES_FND
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-AMPS-LEFT-LO")]
            [Index(68)]
            public string IN_AMPS_LEFT_LO
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-AMPS-LEFT-HI")]
            [Index(69)]
            public string IN_AMPS_LEFT_HI
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-AMPS-PWR-FACT-RES-LEFT")]
            [Index(70)]
            public string IN_AMPS_PWR_FACT_RES_LEFT
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-A-FND-LO")]
            [Index(71)]
            public string IN_A_FND_LO
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-A-FND-HI")]
            [Index(72)]
            public string IN_A_FND_HI
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-A-PWR-FACT-RES-FND")]
            [Index(73)]
            public string IN_A_PWR_FACT_RES_FND
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-A-LEFT-LO")]
            [Index(74)]
            public string IN_A_LEFT_LO
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-A-LEFT-HI")]
            [Index(75)]
            public string IN_A_LEFT_HI
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-A-PWR-FACT-RES-LEFT")]
            [Index(76)]
            public string IN_A_PWR_FACT_RES_LEFT
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-B-FND-LO")]
            [Index(77)]
            public string IN_B_FND_LO
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-B-FND-HI")]
            [Index(78)]
            public string IN_B_FND_HI
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-B-PWR-FACT-RES-FND")]
            [Index(79)]
            public string IN_B_PWR_FACT_RES_FND
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-B-LEFT-LO")]
            [Index(80)]
            public string IN_B_LEFT_LO
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-B-LEFT-HI")]
            [Index(81)]
            public string IN_B_LEFT_HI
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-B-PWR-FACT-RES-LEFT")]
            [Index(82)]
            public string IN_B_PWR_FACT_RES_LEFT
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-C-FND-LO")]
            [Index(83)]
            public string IN_C_FND_LO
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-C-FND-HI")]
            [Index(84)]
            public string IN_C_FND_HI
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-C-PWR-FACT-RES-FND")]
            [Index(85)]
            public string IN_C_PWR_FACT_RES_FND
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-C-LEFT-LO")]
            [Index(86)]
            public string IN_C_LEFT_LO
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-C-LEFT-HI")]
            [Index(87)]
            public string IN_C_LEFT_HI
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-C-PWR-FACT-RES-LEFT")]
            [Index(88)]
            public string IN_C_PWR_FACT_RES_LEFT
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-REVLTN-FND-LO")]
            [Index(89)]
            public string IN_REVLTN_FND_LO
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-REVLTN-FND-HI")]
            [Index(90)]
            public string IN_REVLTN_FND_HI
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-REVLTN-PWR-FACT-RES-FND")]
            [Index(91)]
            public string IN_REVLTN_PWR_FACT_RES_FND
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-REVLTN-LEFT-LO")]
            [Index(92)]
            public string IN_REVLTN_LEFT_LO
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-REVLTN-LEFT-HI")]
            [Index(93)]
            public string IN_REVLTN_LEFT_HI
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-REVLTN-PWR-FACT-RES-LEF")]
            [Index(94)]
            public string IN_REVLTN_PWR_FACT_RES_LEF
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-STDCNS-FND-LO")]
            [Index(95)]
            public string IN_STDCNS_FND_LO
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-STDCNS-FND-HI")]
            [Index(96)]
            public string IN_STDCNS_FND_HI
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-STDCNS-PWR-FACT-RES-FND")]
            [Index(97)]
            public string IN_STDCNS_PWR_FACT_RES_FND
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-STDCNS-LEFT-LO")]
            [Index(98)]
            public string IN_STDCNS_LEFT_LO
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-STDCNS-LEFT-HI")]
            [Index(99)]
            public string IN_STDCNS_LEFT_HI
            {
                get { return string.Empty.Limit(12); }
            }

            [Name("IN-STDCNS-PWR-FACT-RES-LEFT")]
            [Index(100)]
            public string IN_STDCNS_PWR_FACT_RES_LEFT
            {
                get { return string.Empty.Limit(12); }
            }

            /// <summary>
            /// IN-OPEN-1 through IN-OPEN-10 occupy indexes 101 to 110, each with a width of 30.
            /// </summary>
            [Name("IN-OPEN-1")]
            [Index(101)]
            public string IN_OPEN_1
            {
                get { return string.Empty.Limit(30); }
            }

            [Name("IN-OPEN-2")]
            [Index(102)]
            public string IN_OPEN_2
            {
                get { return string.Empty.Limit(30); }
            }

            [Name("IN-OPEN-3")]
            [Index(103)]
            public string IN_OPEN_3
            {
                get { return string.Empty.Limit(30); }
            }

            [Name("IN-OPEN-4")]
            [Index(104)]
            public string IN_OPEN_4
            {
                get { return string.Empty.Limit(30); }
            }

            [Name("IN-OPEN-5")]
            [Index(105)]
            public string IN_OPEN_5
            {
                get { return string.Empty.Limit(30); }
            }

            [Name("IN-OPEN-6")]
            [Index(106)]
            public string IN_OPEN_6
            {
                get { return string.Empty.Limit(30); }
            }

            [Name("IN-OPEN-7")]
            [Index(107)]
            public string IN_OPEN_7
            {
                get { return string.Empty.Limit(30); }
            }

            [Name("IN-OPEN-8")]
            [Index(108)]
            public string IN_OPEN_8
            {
                get { return string.Empty.Limit(30); }
            }

            [Name("IN-OPEN-9")]
            [Index(109)]
            public string IN_OPEN_9
            {
                get { return string.Empty.Limit(30); }
            }

            [Name("IN-OPEN-10")]
            [Index(110)]
            public string IN_OPEN_10
            {
                get { return string.Empty.Limit(30); }
            }

            [Name("IN-MTR-BASE-TYPE")]
            [Index(112)]
            public string IN_MTR_BASE_TYPE
            {
                get { return string.Empty.Limit(4); }
            }

            [Name("IN-AMR-MOD-TYPE")]
            [Index(113)]
            public string IN_AMR_MOD_TYPE
            {
                get { return string.Empty.Limit(10); }
            }

            [Name("IN-AMR-RDG-CD")]
            [Index(114)]
            public string IN_AMR_RDG_CD
            {
                get { return string.Empty.Limit(5); }
            }

            [Name("IN-REM-INTER-DIS-TYPE")]
            [Index(115)]
            public string IN_REM_INTER_DIS_TYPE
            {
                get { return string.Empty.Limit(5); }
            }

            [Name("IN-REM-INTER-DIS-ID")]
            [Index(116)]
            public string IN_REM_INTER_DIS_ID
            {
                get { return string.Empty.Limit(39); }
            }

            [Name("IN-OMR-TYPE")]
            [Index(117)]
            public string IN_OMR_TYPE
            {
                get { return string.Empty.Limit(5); }
            }

            [Name("IN-OMR-ID3")]
            [Index(118)]
            public string IN_OMR_ID3
            {
                get { return string.Empty.Limit(10); }
            }

            [Name("IN-GRP-NBR")]
            [Index(119)]
            public string IN_GRP_NBR
            {
                get { return string.Empty.Limit(4); }
            }

            [Name("IN-OMR-ID4")]
            [Index(120)]
            public string IN_OMR_ID4
            {
                get { return string.Empty.Limit(10); }
            }

            [Name("IN-OMR-ID5")]
            [Index(121)]
            public string IN_OMR_ID5
            {
                get { return string.Empty.Limit(10); }
            }

            [Name("IN-OMR-ID6")]
            [Index(122)]
            public string IN_OMR_ID6
            {
                get { return string.Empty.Limit(10); }
            }

            [Name("IN-WATER-MTR-SZ")]
            [Index(123)]
            public string IN_WATER_MTR_SZ
            {
                get { return string.Empty.Limit(3); }
            }

            [Name("IN-MDM-MTR-SW")]
            [Index(124)]
            public string IN_MDM_MTR_SW
            {
                get { return string.Empty.Limit(1); }
            }

            [Name("IN-PART-NBR")]
            [Index(125)]
            public string IN_PART_NBR
            {
                get { return string.Empty.Limit(15); }
            }

            [Name("IN-COST-OF-METER-BASE")]
            [Index(126)]
            public string IN_COST_OF_METER_BASE
            {
                get { return string.Empty.Limit(13); }
            }

            [Name("IN-KVA-RES-FND")]
            [Index(127)]
            public string IN_KVA_RES_FND
            {
                get { return string.Empty.Limit(6); }
            }

            [Name("IN-RETIRED-DATE")]
            [Index(129)]
            public string IN_RETIRED_DATE
            {
                get { return string.Empty.Limit(8); }
            }

            [Name("IN-KVA-RDG-FND")]
            [Index(130)]
            public string IN_KVA_RDG_FND
            {
                get { return string.Empty.Limit(11); }
            }

            [Name("IN-KVA-RDG-LEFT")]
            [Index(131)]
            public string IN_KVA_RDG_LEFT
            {
                get { return string.Empty.Limit(11); }
            }

            [Name("IN-RES-CD")]
            [Index(132)]
            public string IN_RES_CD
            {
                get { return string.Empty.Limit(2); }
            }

            [Name("IN-FMW-VER")]
            [Index(133)]
            public string IN_FMW_VER
            {
                get { return string.Empty.Limit(20); }
            }

            [Name("IN-BATT-INSTL-DT")]
            [Index(134)]
            public string IN_BATT_INSTL_DT
            {
                get { return string.Empty.Limit(8); }
            }

            [Name("IN-RDG-DVC-CD")]
            [Index(135)]
            public string IN_RDG_DVC_CD
            {
                get { return string.Empty.Limit(2); }
            }

            [Name("IN-MFD-DT")]
            [Index(136)]
            public string IN_MFD_DT
            {
                get { return string.Empty.Limit(8); }
            }

            [Name("IN-VOLT-RANGE")]
            [Index(137)]
            public string IN_VOLT_RANGE
            {
                get { return string.Empty.Limit(10); }
            }

            [Name("IN-READ-TRUNC-CD")]
            [Index(138)]
            public string IN_READ_TRUNC_CD
            {
                get { return string.Empty.Limit(2); }
            }

            /// <summary>
            /// Index 1 makes this the first column even though it is declared last, because
            /// CsvHelper orders columns by Index, not declaration order. The value is read from the
            /// settings each time a row is written, so a ServiceType change during an export can
            /// appear in later rows. Limit is applied with a width of 5.
            /// </summary>
            [Name("IN-TYPE-SRV-GRP")]
            [Index(1)]
            public string ServiceType
            {
                get { return (IvueSettings.Default.ServiceType).Limit(5); }
            }
        }
    }

}
