/*
 * Exports lab meter component tests to one user-chosen CSV file. The file selector is asked first,
 * with the CSV file type label and the "csv" extension, and a null answer cancels with nothing
 * written. Every component test of every master record becomes one flat LabMeterTestRecord row.
 * Each row copies the master record's analyzer serial, component serial and latest meter version
 * alongside that test's per-phase readings. CsvHelper then writes all rows in one call with
 * invariant culture, while the static Convert and ConvertRange methods build the same rows for one
 * record or many without writing anything.
 */
using CsvHelper;

using CommunityToolkit.Mvvm.ComponentModel;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

using Zaldefen.Common.Services;
using ObveDex.Data.Entities.Componants;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export.Csv
{
    /// <summary>
    /// A <see cref="IComponantTestDataExportService"/> that exports <see cref="PrmComponentMasterTestRecord"/>s to a file.
    /// </summary>
    [Display(Name = "Lab Test Base .CSV")]
    [ZaldefenPlugin("0C52C8CB-E479-4DBD-80D1-8A2FEBB46E12")]
    public class LabMeterTestExporterService : ObservableObject, IComponantTestDataExportService
    {
        ///<inheritdoc cref="IComponantTestDataExportService.ShowConfigurable"/>
        public event EventHandler<IComponantTestDataExportService.IConfigurable>? ShowConfigurable;

        ///<inheritdoc cref="IComponantTestDataExportService.ExportTestDataAsync(IEnumerable{PrmComponentMasterTestRecord}, IComponantTestDataExportService.FileSelector?, IComponantTestDataExportService.DirectorySelector?)"/>
        public async Task<FileSystemInfo?> ExportTestDataAsync(IEnumerable<PrmComponentMasterTestRecord> records, IComponantTestDataExportService.FileSelector? fileSelector, IComponantTestDataExportService.DirectorySelector? directorySelector)
        {
            // Select a File to Save to, or cancel...
            if (fileSelector == null) return null;
            var file = await fileSelector.Invoke(new Tuple<string, string>(Strings.FileType_Csv, "csv"));
            // A null file is the cancel path: the method returns null before tracing or opening
            // anything, so callers can tell a cancelled export from a finished one, which returns
            // the file.
            if (file == null) return null;

            // The target path is sent to the trace listeners before any rows are built.
            Trace.WriteLine($"Exporting Selected Tests to file:  {file}");

            // All rows are collected in memory and written afterwards in one call, so the target
            // file is not opened until every test has converted. An exception during conversion
            // therefore leaves any existing file at that path untouched.
            var convertedRecords = new List<LabMeterTestRecord>();

            // Rows come out grouped by master record in input order, and within each record in the
            // order of its ComponentTests.
            foreach (var record in records)
            {
                // A record with an empty ComponentTests contributes no rows, so exporting only
                // such records produces a file with no data rows.
                foreach (PrmMeterComponentTest x in record.ComponentTests)
                {
                    // This mapping matches the one in Convert and ConvertRange field for field, so
                    // a column added or changed here must be changed there too for the outputs to
                    // agree. Master-record values (analyzer serial, component serial, and the
                    // model and form of the meter's latest version) repeat on every row of that
                    // record, and MeterForm is the integer value of the form's Id. EnergyMode and
                    // DriveRotation are written as their ToString text, Frequency takes only phase
                    // 1, and DriveDeliver true becomes "DLV" while false becomes "RCV".
                    LabMeterTestRecord testRecord = new LabMeterTestRecord()
                    {
                        TestDate = x.Created,
                        AnalyzerSerial = record.AnalyzerSN,
                        Kt = x.Kt,
                        Passed = x.Passed,
                        Duration = x.Duration,
                        EnergyMode = x.EnergyMode.ToString(),
                        PulsesActual = x.PulsesActual,
                        MeterModel = record.MeterComponent.LatestVersion.Model,
                        Registration = x.PercentRegistration,
                        MeterSerialNumber = record.ComponentSN,
                        MeterForm = (int)record.MeterComponent.LatestVersion.MeterForm.Id,
                        VaRMS = x.Voltage.Phase1.Magnitude,
                        VbRMS = x.Voltage.Phase2.Magnitude,
                        VcRMS = x.Voltage.Phase3.Magnitude,
                        VaPhase = x.Voltage.Phase1.Phase,
                        VbPhase = x.Voltage.Phase2.Phase,
                        VcPhase = x.Voltage.Phase3.Phase,
                        IaRMS = x.Current.Phase1.Magnitude,
                        IbRMS = x.Current.Phase2.Magnitude,
                        IcRMS = x.Current.Phase3.Magnitude,
                        IaPhase = x.Current.Phase1.Phase,
                        IbPhase = x.Current.Phase2.Phase,
                        IcPhase = x.Current.Phase3.Phase,
                        PF_A = x.PowerFactor.Phase1,
                        PF_B = x.PowerFactor.Phase2,
                        PF_C = x.PowerFactor.Phase3,
                        PF_Sys = x.PfSys,
                        Watts_A = x.Watts.Phase1,
                        Watts_B = x.Watts.Phase2,
                        Watts_C = x.Watts.Phase3,
                        Wh_Sys = x.WattSys,
                        VA_A = x.Va.Phase1,
                        VA_B = x.Va.Phase2,
                        VA_C = x.Va.Phase3,
                        VA_Sys = x.VaSys,
                        Var_A = x.Var.Phase1,
                        Var_B = x.Var.Phase2,
                        Var_C = x.Var.Phase3,
                        Var_Sys = x.VarSys,
                        Frequency = x.Frequency.Phase1,
                        Label = x.Label,
                        Drive_Voltage = x.DriveVoltage.Value,
                        Drive_Current = x.DriveCurrent.Value,
                        Drive_Rotation = x.DriveRotation.ToString(),
                        Drive_Recieved = x.DriveDeliver ? "DLV" : "RCV",
                    };
                    // Rows are kept in the order the tests were visited, which becomes the line
                    // order in the file.
                    convertedRecords.Add(testRecord);
                }
            }
            // Opening the StreamWriter with only a path replaces an existing file rather than
            // appending to it. Both writers are disposed at the end of the block, which flushes
            // every row into the file before it is returned.
            using (var writer = new StreamWriter(file.FullName))
            using (var csv = new CsvWriter(writer, CultureInfo.InvariantCulture))
            {
                // CsvHelper writes a header from LabMeterTestRecord's public property names and
                // then one line per row. The invariant culture keeps a period as the decimal
                // separator and a comma as the field separator whatever the machine's regional
                // settings, so 0.5 is never written as 0,5. Every property gets a column even when
                // a row's value is the default, so numbers appear as 0 and null strings as empty
                // fields.
                csv.WriteRecords(convertedRecords);
            }
            // The message goes to standard output rather than to the trace listeners used above.
            // It is reached only after both writers have been disposed.
            Console.WriteLine("CSV file has been written successfully.");
            // Returning the file signals success to the caller, while a failure during writing
            // throws instead of reaching this line.
            return file;
        }
    }

    /// <summary>
    /// record type that exports or captures testData from "PrmComponentMasterRecord". May require mapping.
    /// some votlage terms dont make sense as tests can be done with no voltage connected, but files will be written with zero
    /// as all records must be present. 
    /// </summary>
    public class LabMeterTestRecord
    {
        /// <summary>
        /// the time of the recording for this record.
        /// may differ from the test record that has a datecreated and datemodified.i.e a downloaded test.
        /// </summary>
        public DateTimeOffset TestDate { get; set; }

        /// <summary>
        /// serial number of the lab meter that has run the tests
        /// </summary>
        public string? AnalyzerSerial { get; set; }

        /// <summary>
        /// mapped form factor
        /// </summary>
        public int MeterForm { get; set; }

        /// <summary>
        /// a TOU or MIN/MAX/AVG testtype (not sure if needed or used)
        /// </summary>
        public string? ServiceType { get; set; }

        /// <summary>
        /// pm4500, pm550 etc..
        /// </summary>
        public string? MeterModel { get; set; }

        /// <summary>
        /// the kt set for the test
        /// </summary>
        public double Kt { get; set; }

        /// <summary>
        /// the specific meter used
        /// </summary>
        public string? MeterSerialNumber { get; set; }

        /// <summary>
        /// percent registration
        /// </summary>
        public double Registration { get; set; }

        /// <summary>
        /// configured pass fail criteria
        /// </summary>
        public bool Passed { get; set; }

        /// <summary>
        /// the testduration
        /// </summary>
        public TimeSpan Duration { get; set; }

        /// <summary>
        /// P+ or P-
        /// </summary>
        public string? EnergyMode { get; set; }

        /// <summary>
        /// pulseCount
        /// </summary>
        public double PulsesActual { get; set; }

        /// <summary>
        /// Phase A-1 Voltage RMS
        /// </summary>
        public double VaRMS { get; set; }

        /// <summary>
        /// Phase B-2 Voltage RMS
        /// </summary>
        public double VbRMS { get; set; }


        /// <summary>
        /// Phase C-3 Voltage RMS
        /// </summary>
        public double VcRMS { get; set; }

        /// <summary>
        /// Phase A-1 Voltage Phase
        /// </summary>
        public double VaPhase { get; set; }

        /// <summary>
        /// Phase B-2 Voltage Phase
        /// </summary>
        public double VbPhase { get; set; }


        /// <summary>
        /// Phase C-3 Voltage Phase
        /// </summary>
        public double VcPhase { get; set; }

        /// <summary>
        /// Phase A-1 Current RMS
        /// </summary>
        public double IaRMS { get; set; }


        /// <summary>
        /// Phase B-2 Current RMS
        /// </summary>
        public double IbRMS { get; set; }


        /// <summary>
        /// Phase C-3 Current RMS
        /// </summary>
        public double IcRMS { get; set; }

        /// <summary>
        /// Phase A-1 Current Phase
        /// </summary>
        public double IaPhase { get; set; }


        /// <summary>
        /// Phase B-2 Current Phase
        /// </summary>
        public double IbPhase { get; set; }


        /// <summary>
        /// Phase C-3 Current Phase
        /// </summary>
        public double IcPhase { get; set; }

        /// <summary>
        /// A-1 Phase power factor
        /// </summary>
        public double PF_A { get; set; }

        /// <summary>
        /// B-2 Phase power factor
        /// </summary>
        public double PF_B { get; set; }

        /// <summary>
        /// C-3 Phase power factor
        /// </summary>
        public double PF_C { get; set; }

        /// <summary>
        /// System ower factor
        /// </summary>
        public double PF_Sys { get; set; }

        /// <summary>
        /// A-1 Phase Power
        /// </summary>
        public double Watts_A { get; set; }




        /// <summary>
        /// B-2 Phase Power
        /// </summary>
        public double Watts_B { get; set; }

        /// <summary>
        /// C-3 Phase Power
        /// </summary>
        public double Watts_C { get; set; }

        /// <summary>
        /// System Power
        /// </summary>
        public double Wh_Sys { get; set; }



        /// <summary>
        /// A-1 Phase VA
        /// </summary>
        public double VA_A { get; set; }

        /// <summary>
        /// B-2 Phase VA
        /// </summary>
        public double VA_B { get; set; }

        /// <summary>
        /// C-3 Phase VA
        /// </summary>
        public double VA_C { get; set; }

        /// <summary>
        /// System VA 
        /// </summary>
        public double VA_Sys { get; set; }


        /// <summary>
        /// A-1 Phase Var
        /// </summary>
        public double Var_A { get; set; }

        /// <summary>
        /// B-2 Phase Var
        /// </summary>
        public double Var_B { get; set; }

        /// <summary>
        /// C-3 Phase Var
        /// </summary>
        public double Var_C { get; set; }

        /// <summary>
        /// system Var
        /// </summary>
        public double Var_Sys { get; set; }
        /// <summary>
        /// Frequency
        /// </summary>
        public double Frequency { get; set; }

        /// <summary>
        /// Custom test Label
        /// </summary>
        public string? Label { get; set; }

        /// <summary>
        /// Drive set Voltage
        /// </summary>
        public double Drive_Voltage { get; set; }

        /// <summary>
        /// Drive set Current
        /// </summary>
        public double Drive_Current { get; set; }

        /// <summary>
        /// Drive set power factor
        /// </summary>
        public double Drive_PF { get; set; }

        /// <summary>
        /// Forward or reverser
        /// </summary>
        public string? Drive_Rotation { get; set; }

        /// <summary>
        /// in or out
        /// </summary>
        public string? Drive_Recieved { get; set; }

        /// <summary>
        /// Convert 
        /// </summary>
        public static IEnumerable<LabMeterTestRecord> Convert(PrmComponentMasterTestRecord record)
        {
            // The list is built eagerly, so a conversion error surfaces at the call rather than
            // when the result is enumerated.
            var testRecords = new List<LabMeterTestRecord>();
            // One row is produced per component test, and a record with no component tests yields
            // an empty list.
            foreach (PrmMeterComponentTest x in record.ComponentTests)
            {
                // This uses the same mapping as the export method. For example, a record with
                // three component tests gives three rows that share AnalyzerSerial,
                // MeterSerialNumber, MeterModel and MeterForm. Each of those rows carries its own
                // readings and a TestDate taken from that test's Created time.
                LabMeterTestRecord testRecord = new LabMeterTestRecord()
                {
                    TestDate = x.Created,
                    AnalyzerSerial = record.AnalyzerSN,
                    Kt = x.Kt,
                    Passed = x.Passed,
                    Duration = x.Duration,
                    EnergyMode = x.EnergyMode.ToString(),
                    PulsesActual = x.PulsesActual,
                    MeterModel = record.MeterComponent.LatestVersion.Model,
                    Registration = x.PercentRegistration,
                    MeterSerialNumber = record.ComponentSN,
                    MeterForm = (int)record.MeterComponent.LatestVersion.MeterForm.Id,
                    VaRMS = x.Voltage.Phase1.Magnitude,
                    VbRMS = x.Voltage.Phase2.Magnitude,
                    VcRMS = x.Voltage.Phase3.Magnitude,
                    VaPhase = x.Voltage.Phase1.Phase,
                    VbPhase = x.Voltage.Phase2.Phase,
                    VcPhase = x.Voltage.Phase3.Phase,
                    IaRMS = x.Current.Phase1.Magnitude,
                    IbRMS = x.Current.Phase2.Magnitude,
                    IcRMS = x.Current.Phase3.Magnitude,
                    IaPhase = x.Current.Phase1.Phase,
                    IbPhase = x.Current.Phase2.Phase,
                    IcPhase = x.Current.Phase3.Phase,
                    PF_A = x.PowerFactor.Phase1,
                    PF_B = x.PowerFactor.Phase2,
                    PF_C = x.PowerFactor.Phase3,
                    PF_Sys = x.PfSys,
                    Watts_A = x.Watts.Phase1,
                    Watts_B = x.Watts.Phase2,
                    Watts_C = x.Watts.Phase3,
                    Wh_Sys = x.WattSys,
                    VA_A = x.Va.Phase1,
                    VA_B = x.Va.Phase2,
                    VA_C = x.Va.Phase3,
                    VA_Sys = x.VaSys,
                    Var_A = x.Var.Phase1,
                    Var_B = x.Var.Phase2,
                    Var_C = x.Var.Phase3,
                    Var_Sys = x.VarSys,
                    Frequency = x.Frequency.Phase1,
                    Label = x.Label,
                    Drive_Voltage = x.DriveVoltage.Value,
                    Drive_Current = x.DriveCurrent.Value,
                    Drive_Rotation = x.DriveRotation.ToString(),
                    Drive_Recieved = x.DriveDeliver ? "DLV" : "RCV",
                };
                // Rows keep the order of ComponentTests.
                testRecords.Add(testRecord);
            }
            // The concrete list is returned typed as IEnumerable, so callers can enumerate it more
            // than once without re-running the conversion.
            return testRecords;
        }

        /// <summary>
        /// Converts many master records into one flat row list, in record order and then test
        /// order, with the same mapping as Convert. For two records holding two and three tests, it
        /// returns five rows, the first two from the first record. An empty input gives an empty
        /// list.
        /// </summary>
        public static IEnumerable<LabMeterTestRecord> ConvertRange(IEnumerable<PrmComponentMasterTestRecord> records)
        {
            // A single list spans all records, so the result is one flat sequence rather than
            // separate groups per record.
            var testRecords = new List<LabMeterTestRecord>();
            // The input is enumerated exactly once, so a lazily produced sequence of records is
            // not re-queried.
            foreach (var record in records)
            {
                // Each record's tests are added right after the previous record's tests, with no
                // separator or grouping row.
                foreach (PrmMeterComponentTest x in record.ComponentTests)
                {
                    // The per-record values again repeat on every row, so rows from different
                    // records can be told apart by MeterSerialNumber and AnalyzerSerial.
                    LabMeterTestRecord testRecord = new LabMeterTestRecord()
                    {
                        TestDate = x.Created,
                        AnalyzerSerial = record.AnalyzerSN,
                        Kt = x.Kt,
                        Passed = x.Passed,
                        Duration = x.Duration,
                        EnergyMode = x.EnergyMode.ToString(),
                        PulsesActual = x.PulsesActual,
                        MeterModel = record.MeterComponent.LatestVersion.Model,
                        Registration = x.PercentRegistration,
                        MeterSerialNumber = record.ComponentSN,
                        MeterForm = (int)record.MeterComponent.LatestVersion.MeterForm.Id,
                        VaRMS = x.Voltage.Phase1.Magnitude,
                        VbRMS = x.Voltage.Phase2.Magnitude,
                        VcRMS = x.Voltage.Phase3.Magnitude,
                        VaPhase = x.Voltage.Phase1.Phase,
                        VbPhase = x.Voltage.Phase2.Phase,
                        VcPhase = x.Voltage.Phase3.Phase,
                        IaRMS = x.Current.Phase1.Magnitude,
                        IbRMS = x.Current.Phase2.Magnitude,
                        IcRMS = x.Current.Phase3.Magnitude,
                        IaPhase = x.Current.Phase1.Phase,
                        IbPhase = x.Current.Phase2.Phase,
                        IcPhase = x.Current.Phase3.Phase,
                        PF_A = x.PowerFactor.Phase1,
                        PF_B = x.PowerFactor.Phase2,
                        PF_C = x.PowerFactor.Phase3,
                        PF_Sys = x.PfSys,
                        Watts_A = x.Watts.Phase1,
                        Watts_B = x.Watts.Phase2,
                        Watts_C = x.Watts.Phase3,
                        Wh_Sys = x.WattSys,
                        VA_A = x.Va.Phase1,
                        VA_B = x.Va.Phase2,
                        VA_C = x.Va.Phase3,
                        VA_Sys = x.VaSys,
                        Var_A = x.Var.Phase1,
                        Var_B = x.Var.Phase2,
                        Var_C = x.Var.Phase3,
                        Var_Sys = x.VarSys,
                        Frequency = x.Frequency.Phase1,
                        Label = x.Label,
                        Drive_Voltage = x.DriveVoltage.Value,
                        Drive_Current = x.DriveCurrent.Value,
                        Drive_Rotation = x.DriveRotation.ToString(),
                        Drive_Recieved = x.DriveDeliver ? "DLV" : "RCV",
                    };
                    // Appending keeps the record-then-test order described above.
                    testRecords.Add(testRecord);
                }
            }
            // As with Convert, the result is fully built before it is returned, so any conversion
            // error has already been thrown by this point.
            return testRecords;
        }

    }
}
