/*
 * Reads basic meter test rows from a SQL Server Compact file and turns each into a BasicMeterTest
 * added to a caller-supplied master test record. The instance owns one connection to a default
 * file. Tables read through that connection are cached in the tables field after the first call,
 * while any other file path is opened, read and closed on each call. GetBasicRecords filters rows
 * by master record key, copies every measured column through the record's builder, and returns the
 * built entries.
 */
using System;
using ObveDex.Data.Entities.Tests.MeterTests;
using System.Collections.Generic;
using ObveDex.Data.Common;
using System.Linq;
using System.Data;
using ObveDex.Data.Integrity;
using Zaldefen.Common;
using ObveDex.Data.Entities.Tests;
using System.IO;
using System.Data.SqlServerCe;
using MeasurementMode = ObveDex.Math.MeasurementMode;

namespace ObveDex.Data.Services {

    public class BasicTestDataRecordService :IDisposable{
        /// <summary>
        /// The parameterless constructor reads this, so it must be set before that constructor
        /// runs. GetFilePath only computes a default path and does not assign it.
        /// </summary>
        public static string FilePath { get; set; }

        /// <summary>
        /// Cache of the default connection's tables, filled lazily. It stays null until a call
        /// reads through the instance's own connection.
        /// </summary>
        public Dictionary<string, System.Data.DataTable> tables;
        public SqlCeConnection connection;

        public static string GetFilePath() => Path.Combine(Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData), "PRM" , @"SDF\PowerMasterDatabase.sdf");
        public BasicTestDataRecordService(string filePath) {
            // Building the string through DbConnectionStringBuilder quotes paths that contain
            // semicolons or other separators.
            connection = new SqlCeConnection(new System.Data.Common.DbConnectionStringBuilder { ["Data Source"] = filePath }.ConnectionString);
        }

        public BasicTestDataRecordService() : this(FilePath) {
        }

        public IEnumerable<BasicMeterTest> GetBasicRecords(long mtr_id, string filePath, Entities.Tests.OpenMasterTestRecord rec) {
            var ret = new List<BasicMeterTest>();
            var dataProvider = new CompactSQLServerDataProvider();
            

            // The local starts as the cache; for a foreign file it is replaced by a fresh read
            // that is never cached, so the field is not overwritten. Example: with the connection
            // on a.sdf, each call for b.sdf reads b again and leaves the cache holding a.
            var tables = this.tables;
            if(filePath != connection.DataSource) {
                using(var fileConnection = new SqlCeConnection(new System.Data.Common.DbConnectionStringBuilder { ["Data Source"] = filePath }.ConnectionString)) {
                    tables = dataProvider.GetTables(fileConnection);
                }
            } else if(this.tables is null) {
                this.tables = tables = dataProvider.GetTables(connection);
            }
            // Indexing throws if the file has no BasicTestData table.
            var dt = tables["BasicTestData"];
            if(dt.Rows.Count == 0)
                return ret;

            // Only rows of this master record whose MeterTestMaster_Key is 0 qualify. The direct
            // long casts require Int64 columns and throw on DBNull.
            var rows = dt.Select().Where(c => (long)c["MasterTestRecord_Key"] == mtr_id && (long)c["MeterTestMaster_Key"] == 0);
            if(rows.Count() == 0) {
                return ret;
            }

            foreach(var row in rows) {
                // Each row adds a new entry to rec itself, so the record is changed as well as the
                // returned list filled.
                var basicBuilder = rec.AddBasicMeterTest();
                basicBuilder.Id = IDGeneratorService.GenerateID();

                // The row holds a single frequency, which is copied to all three phases.
                basicBuilder.Frequency = new MutablePhaseValueMapping<double>() {
                    Phase1 = (float)row["Frequency"],
                    Phase2 = (float)row["Frequency"],
                    Phase3 = (float)row["Frequency"]
                };
                // These unboxing casts require Single columns; a double or DBNull value throws
                // InvalidCastException.
                basicBuilder.Voltage.Phase1.Magnitude = (float)row["VRMS_A"];
                basicBuilder.Voltage.Phase1.Phase = (float)row["VPhase_A"];
                basicBuilder.Voltage.Phase2.Magnitude = (float)row["VRMS_B"];
                basicBuilder.Voltage.Phase2.Phase = (float)row["VPhase_B"];
                basicBuilder.Voltage.Phase3.Magnitude = (float)row["VRMS_C"];
                basicBuilder.Voltage.Phase3.Phase = (float)row["VPhase_C"];
                basicBuilder.NeutralVoltage = (float)row["VRMS_N"];

                basicBuilder.Current.Phase1.Magnitude = (float)row["IRMS_A"];
                basicBuilder.Current.Phase1.Phase = (float)row["IPhase_A"];
                basicBuilder.Current.Phase2.Magnitude = (float)row["IRMS_B"];
                basicBuilder.Current.Phase2.Phase = (float)row["IPhase_B"];
                basicBuilder.Current.Phase3.Magnitude = (float)row["IRMS_C"];
                basicBuilder.Current.Phase3.Phase = (float)row["IPhase_C"];
                basicBuilder.NeutralCurrent = (float)row["IRMS_N"];

                basicBuilder.PowerFactor.Phase1 = (float)row["PF_A"];
                basicBuilder.PowerFactor.Phase2 = (float)row["PF_B"];
                basicBuilder.PowerFactor.Phase3 = (float)row["PF_C"];

                basicBuilder.Watts.Phase1 = (float)row["Watts_A"];
                basicBuilder.Watts.Phase2 = (float)row["Watts_B"];
                basicBuilder.Watts.Phase3 = (float)row["Watts_C"];
                basicBuilder.WattSys = (float)row["WattsSys"];

                basicBuilder.Va.Phase1 = (float)row["VA_A"];
                basicBuilder.Va.Phase2 = (float)row["VA_B"];
                basicBuilder.Va.Phase3 = (float)row["VA_C"];
                basicBuilder.VaSys = (float)row["VASys"];

                basicBuilder.Var.Phase1 = (float)row["VAR_A"];
                basicBuilder.Var.Phase2 = (float)row["VAR_B"];
                basicBuilder.Var.Phase3 = (float)row["VAR_C"];
                basicBuilder.VarSys = (float)row["VARSys"];

                // Mode columns store enum member names. Enum.Parse here is case-sensitive and
                // throws on any name the target enum does not define.
                basicBuilder.VarMode = (MeasurementMode.Var)Enum.Parse(typeof(MeasurementMode.Var), (string)row["VARMode"]);
                basicBuilder.VaMode = (MeasurementMode.Va)Enum.Parse(typeof(MeasurementMode.Va), (string)row["VAMode"]);
                basicBuilder.WattMode = (MeasurementMode.Watt)Enum.Parse(typeof(MeasurementMode.Watt), (string)row["WMode"]);
                basicBuilder.PFMode = (MeasurementMode.PowerFactor)Enum.Parse(typeof(MeasurementMode.PowerFactor), (string)row["PFMode"]);
                basicBuilder.VMode = (MeasurementMode.Domain)Enum.Parse(typeof(MeasurementMode.Domain), (string)row["VMode"]);
                basicBuilder.IMode = (MeasurementMode.Domain)Enum.Parse(typeof(MeasurementMode.Domain), (string)row["IMode"]);

                basicBuilder.Vthd.Phase1 = (float)row["VTHD_A"];
                basicBuilder.Vthd.Phase2 = (float)row["VTHD_B"];
                basicBuilder.Vthd.Phase3 = (float)row["VTHD_C"];
                basicBuilder.Ithd.Phase1 = (float)row["ITHD_A"];
                basicBuilder.Ithd.Phase2 = (float)row["ITHD_B"];
                basicBuilder.Ithd.Phase3 = (float)row["ITHD_C"];

                var basicRec = basicBuilder.Build();
                ret.Add(basicRec);
            }
            return ret;
        }

        public IEnumerable<BasicMeterTest> GetBasicRecords(long mtr_id, OpenMasterTestRecord rec) => GetBasicRecords(mtr_id, this.connection.DataSource, rec);

        /// <summary>
        /// Only the owned connection is released; the cached tables stay referenced.
        /// </summary>
        public void Dispose() {
            this.connection.Dispose();
        }
    }
}
