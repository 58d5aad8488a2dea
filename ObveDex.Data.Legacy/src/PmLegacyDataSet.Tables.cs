/*
 * The rest of the typed PmLegacyDataSet: the data set's tables and relations (InitClass), the
 * tables declared in no other piece and the rest of SiteDescription, MasterTestRecord and
 * BasicTestData. Each table added here is given by its columns as in the version 2.9 .sdf
 * schema (the CREATE TABLE / ALTER TABLE history in PmLegacyDataSetManager.EnsureDatabaseIsCurrentVersion,
 * the older columns from the code that reads them); SQL CE types map to CLR types as the SQL CE
 * provider maps them (REAL -> float, FLOAT -> double, SMALLINT -> short, BIT -> bool ...). Rows carry
 * only the typed members that callers use; every column can still be read by name.
 * MeterTestMaster.LoadType holds a LoadTypeCodes code: CL customer load, PL phantom load,
 * DI customer demand interval.
 */
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace ObveDex.Data.Legacy;

public partial class PmLegacyDataSet
{
    #region Data set

    public AMRDataTable AMR => tableAMR;
    public WaveformDataTable Waveform => tableWaveform;
    public AMRManufacturerDataTable AMRManufacturer => tableAMRManufacturer;
    public BasicTestDataDataTable BasicTestData => tableBasicTestData;
    public CalibrationVerificationFileDataTable CalibrationVerificationFile => tableCalibrationVerificationFile;
    public ComponentTestRecordDataTable ComponentTestRecord => tableComponentTestRecord;
    public ComponentTypeCodesDataTable ComponentTypeCodes => tableComponentTypeCodes;
    public CTDataTable CT => tableCT;
    public CTBurdenClassDataTable CTBurdenClass => tableCTBurdenClass;
    public CTBurdenMeasureMasterDataTable CTBurdenMeasureMaster => tableCTBurdenMeasureMaster;
    public CTManufacturerDataTable CTManufacturer => tableCTManufacturer;
    public CTPTAccuracyClassDataTable CTPTAccuracyClass => tableCTPTAccuracyClass;
    public CTTestDetailDataTable CTTestDetail => tableCTTestDetail;
    public CTTestMasterDataTable CTTestMaster => tableCTTestMaster;
    public DatabaseVersionDataTable DatabaseVersion => tableDatabaseVersion;
    public DataTrendFileDataTable DataTrendFile => tableDataTrendFile;
    public HarmonicDataTable Harmonic => tableHarmonic;
    public IECMeterServiceDefinitionDataTable IECMeterServiceDefinition => tableIECMeterServiceDefinition;
    public LoadTypeCodesDataTable LoadTypeCodes => tableLoadTypeCodes;
    public MasterTestRecordDataTable MasterTestRecord => tableMasterTestRecord;
    public MeterDataTable Meter => tableMeter;
    public MeterAccuracyClassDataTable MeterAccuracyClass => tableMeterAccuracyClass;
    public MeterCurrentClassDataTable MeterCurrentClass => tableMeterCurrentClass;
    public MeterFormDataTable MeterForm => tableMeterForm;
    public MeterManufacturerDataTable MeterManufacturer => tableMeterManufacturer;
    public MeterServiceDefinitionDataTable MeterServiceDefinition => tableMeterServiceDefinition;
    public MeterTestIntervalDetailDataTable MeterTestIntervalDetail => tableMeterTestIntervalDetail;
    public MeterTestMasterDataTable MeterTestMaster => tableMeterTestMaster;
    public OverallTestMasterDataTable OverallTestMaster => tableOverallTestMaster;
    public PhantomLoadDemandTestMasterDataTable PhantomLoadDemandTestMaster => tablePhantomLoadDemandTestMaster;
    public PhantomLoadSetupDataTable PhantomLoadSetup => tablePhantomLoadSetup;
    public PhantomLoadTestDataTable PhantomLoadTest => tablePhantomLoadTest;
    public ProbeDataTable Probe => tableProbe;
    public PTDataTable PT => tablePT;
    public PTBurdenClassDataTable PTBurdenClass => tablePTBurdenClass;
    public PTBurdenMeasureMasterDataTable PTBurdenMeasureMaster => tablePTBurdenMeasureMaster;
    public PTManufacturerDataTable PTManufacturer => tablePTManufacturer;
    public PTTestDetailDataTable PTTestDetail => tablePTTestDetail;
    public PTTestMasterDataTable PTTestMaster => tablePTTestMaster;
    public RegisterTestMasterDataTable RegisterTestMaster => tableRegisterTestMaster;
    public SiteDescriptionDataTable SiteDescription => tableSiteDescription;
    public StandardDataTable Standard => tableStandard;
    public StandardTestMasterDataTable StandardTestMaster => tableStandardTestMaster;
    public TestSetupDataTable TestSetup => tableTestSetup;
    public TransducerDataTable Transducer => tableTransducer;
    public TransducerTestMasterDataTable TransducerTestMaster => tableTransducerTestMaster;

    public override SchemaSerializationMode SchemaSerializationMode
    {
        get => _schemaSerializationMode;
        set => _schemaSerializationMode = value;
    }

    public override DataSet Clone()
    {
        var cln = (PmLegacyDataSet)base.Clone();
        cln.InitVars();
        return cln;
    }

    internal void InitVars() => InitVars(true);

    private void SchemaChanged(object sender, CollectionChangeEventArgs e)
    {
        if (e.Action == CollectionChangeAction.Remove)
            InitVars();
    }

    private void InitClass()
    {
        DataSetName = "PmLegacyDataSet";
        Prefix = "";
        Namespace = "http://tempuri.org/PmLegacyDataSet.xsd";
        EnforceConstraints = true;
        SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
        foreach (DataTable t in new DataTable[]
        {
            tableAMR = new(), tableWaveform = new(), tableAMRManufacturer = new(), tableBasicTestData = new(),
            tableCalibrationVerificationFile = new(), tableComponentTestRecord = new(), tableComponentTypeCodes = new(),
            tableCT = new(), tableCTBurdenClass = new(), tableCTBurdenMeasureMaster = new(), tableCTManufacturer = new(),
            tableCTPTAccuracyClass = new(), tableCTTestDetail = new(), tableCTTestMaster = new(), tableDatabaseVersion = new(),
            tableDataTrendFile = new(), tableHarmonic = new(), tableIECMeterServiceDefinition = new(), tableLoadTypeCodes = new(),
            tableMasterTestRecord = new(), tableMeter = new(), tableMeterAccuracyClass = new(), tableMeterCurrentClass = new(),
            tableMeterForm = new(), tableMeterManufacturer = new(), tableMeterServiceDefinition = new(),
            tableMeterTestIntervalDetail = new(), tableMeterTestMaster = new(), tableOverallTestMaster = new(),
            tablePhantomLoadDemandTestMaster = new(), tablePhantomLoadSetup = new(), tablePhantomLoadTest = new(),
            tableProbe = new(), tablePT = new(), tablePTBurdenClass = new(), tablePTBurdenMeasureMaster = new(),
            tablePTManufacturer = new(), tablePTTestDetail = new(), tablePTTestMaster = new(), tableRegisterTestMaster = new(),
            tableSiteDescription = new(), tableStandard = new(), tableStandardTestMaster = new(), tableTestSetup = new(),
            tableTransducer = new(), tableTransducerTestMaster = new()
        })
            base.Tables.Add(t);

        // Relations only (no constraints): a 0 key means "none" and has no parent row.
        relationAMR_SiteDescription = Relate("AMR_SiteDescription", tableAMR, "AMR_Key", tableSiteDescription, "AMR_Key");
        relationMeter_SiteDescription = Relate("Meter_SiteDescription", tableMeter, "Meter_Key", tableSiteDescription, "Meter_Key");
        relationCTA_SiteDescription = Relate("CTA_SiteDescription", tableCT, "CT_Key", tableSiteDescription, "CT_A_Key");
        relationCTB_SiteDescription = Relate("CTB_SiteDescription", tableCT, "CT_Key", tableSiteDescription, "CT_B_Key");
        relationCTC_SiteDescription = Relate("CTC_SiteDescription", tableCT, "CT_Key", tableSiteDescription, "CT_C_Key");
        relationPTA_SiteDescription = Relate("PTA_SiteDescription", tablePT, "PT_Key", tableSiteDescription, "PT_A_Key");
        relationPTB_SiteDescription = Relate("PTB_SiteDescription", tablePT, "PT_Key", tableSiteDescription, "PT_B_Key");
        relationPTC_SiteDescription = Relate("PTC_SiteDescription", tablePT, "PT_Key", tableSiteDescription, "PT_C_Key");
        relationPTManufacturer_PT = Relate("PTManufacturer_PT", tablePTManufacturer, "PTManufacturer_Key", tablePT, "PTManufacturer_Key");
        relationCTManufacturer_CT = Relate("CTManufacturer_CT", tableCTManufacturer, "CTManufacturer_Key", tableCT, "CTManufacturer_Key");
        relationMeterManufacturer_Meter = Relate("MeterManufacturer_Meter", tableMeterManufacturer, "MeterManufacturer_Key", tableMeter, "MeterManufacturer_Key");
        relationAMRManufacturer_AMR = Relate("AMRManufacturer_AMR", tableAMRManufacturer, "AMRManufacturer_Key", tableAMR, "AMRManufacturer_Key");
        relationTestSetup_SiteDescription = Relate("TestSetup_SiteDescription", tableTestSetup, "TestSetup_Key", tableSiteDescription, "TestSetup_Key");
        relationPhantomLoadSetup_PhantomLoadTest = Relate("PhantomLoadSetup_PhantomLoadTest", tablePhantomLoadSetup, "PhantomLoadSetup_Key", tablePhantomLoadTest, "PhantomLoadSetup_Key");
        relationPhantomLoadSetup_TestSetup = Relate("PhantomLoadSetup_TestSetup", tablePhantomLoadSetup, "PhantomLoadSetup_Key", tableTestSetup, "PhantomLoadSetup_Key");
        relationCTTestMaster_CTTestDetail = Relate("CTTestMaster_CTTestDetail", tableCTTestMaster, "CTTestMaster_Key", tableCTTestDetail, "CTTestMaster_Key");
        relationPTTestMaster_PTTestDetail = Relate("PTTestMaster_PTTestDetail", tablePTTestMaster, "PTTestMaster_Key", tablePTTestDetail, "PTTestMaster_Key");
        relationMasterTestRecord_PTTestMaster = Relate("MasterTestRecord_PTTestMaster", tableMasterTestRecord, "MasterTestRecord_Key", tablePTTestMaster, "MasterTestRecord_Key");
        relationMasterTestRecord_CTTestMaster = Relate("MasterTestRecord_CTTestMaster", tableMasterTestRecord, "MasterTestRecord_Key", tableCTTestMaster, "MasterTestRecord_Key");
        relationMasterTestRecord_PTBurdenMeasureMaster = Relate("MasterTestRecord_PTBurdenMeasureMaster", tableMasterTestRecord, "MasterTestRecord_Key", tablePTBurdenMeasureMaster, "MasterTestRecord_Key");
        relationMasterTestRecord_CTBurdenMeasureMaster = Relate("MasterTestRecord_CTBurdenMeasureMaster", tableMasterTestRecord, "MasterTestRecord_Key", tableCTBurdenMeasureMaster, "MasterTestRecord_Key");
        relationMeterTestMaster_MeterTestIntervalDetail = Relate("MeterTestMaster_MeterTestIntervalDetail", tableMeterTestMaster, "MeterTestMaster_Key", tableMeterTestIntervalDetail, "MeterTestMaster_Key");
        relationMasterTestRecord_MeterTestMaster = Relate("MasterTestRecord_MeterTestMaster", tableMasterTestRecord, "MasterTestRecord_Key", tableMeterTestMaster, "MasterTestRecord_Key");
        relationPhantomLoadSetup_MeterTestMaster = Relate("PhantomLoadSetup_MeterTestMaster", tablePhantomLoadSetup, "PhantomLoadSetup_Key", tableMeterTestMaster, "PhantomLoadSetup_Key");
        relationMasterTestRecord_OverallTestMaster = Relate("MasterTestRecord_OverallTestMaster", tableMasterTestRecord, "MasterTestRecord_Key", tableOverallTestMaster, "MasterTestRecord_Key");
        relationOverallTestMaster_BasicTestData = Relate("OverallTestMaster_BasicTestData", tableOverallTestMaster, "OverallTestMaster_Key", tableBasicTestData, "MeterTestMaster_Key");
        relationMeterTestMaster_BasicTestData = Relate("MeterTestMaster_BasicTestData", tableMeterTestMaster, "MeterTestMaster_Key", tableBasicTestData, "MeterTestMaster_Key");
    }

    private DataRelation Relate(string name, DataTable parent, string parentColumn, DataTable child, string childColumn)
    {
        var relation = new DataRelation(name, parent.Columns[parentColumn], child.Columns[childColumn], false);
        Relations.Add(relation);
        return relation;
    }

    /// <summary>Typed access by column name: the getter throws on DBNull as generated rows do.</summary>
    private static class Typed
    {
        internal static T Get<T>(DataRow row, [CallerMemberName] string column = "")
            => row[column] is T value ? value : throw new StrongTypingException($"The value for column '{column}' in table '{row.Table.TableName}' is DBNull.", null);

        internal static void Set(DataRow row, object value, [CallerMemberName] string column = "") => row[column] = value ?? DBNull.Value;

        internal static TRow[] Children<TRow>(DataRow row, string relation) => row.GetChildRows(row.Table.DataSet.Relations[relation]).Cast<TRow>().ToArray();

        internal static TRow Parent<TRow>(DataRow row, string relation) where TRow : DataRow => (TRow)row.GetParentRow(row.Table.DataSet.Relations[relation]);

        /// <summary>Adds the columns of a SQL CE column list: "Name TYPE[(n)] [NOT NULL] [UNIQUE] [DEFAULT v], ..., PRIMARY KEY (a, b)".</summary>
        internal static void AddColumns(DataTable table, string columns)
        {
            foreach (var def in Regex.Split(columns, @",(?![^(]*\))").Select(x => x.Trim()))
            {
                var pk = Regex.Match(def, @"^PRIMARY KEY \((.*)\)$");
                if (pk.Success)
                {
                    table.PrimaryKey = pk.Groups[1].Value.Split(',').Select(c => table.Columns[c.Trim().Trim('[', ']')]!).ToArray();
                    continue;
                }
                var m = Regex.Match(def, @"^\[?(\w+)\]?\s+(\w+)(?:\((\d+)\))?(.*)$");
                var type = m.Groups[2].Value.ToUpperInvariant() switch
                {
                    "BIGINT" => typeof(long), "INT" => typeof(int), "SMALLINT" => typeof(short), "TINYINT" => typeof(byte),
                    "BIT" => typeof(bool), "REAL" => typeof(float), "FLOAT" => typeof(double), "DATETIME" => typeof(DateTime),
                    "IMAGE" => typeof(byte[]), _ => typeof(string)
                };
                var column = table.Columns.Add(m.Groups[1].Value, type);
                var rest = m.Groups[4].Value;
                if (m.Groups[3].Success) column.MaxLength = int.Parse(m.Groups[3].Value);
                column.AllowDBNull = !rest.Contains("NOT NULL");
                column.Unique = rest.Contains("UNIQUE");
                var dflt = Regex.Match(rest, @"DEFAULT ('[^']*'|\S+)");
                if (dflt.Success)
                    column.DefaultValue = dflt.Groups[1].Value is var v && v.StartsWith('\'') ? v.Trim('\'')
                        : type == typeof(bool) ? v != "0" : Convert.ChangeType(v, type, CultureInfo.InvariantCulture);
            }
        }
    }

    /// <summary>Base of the tables given by their column list.</summary>
    public abstract class LegacyTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
    {
        private readonly Func<DataRowBuilder, TRow> newRow;

        protected LegacyTable(string name, string columns, Func<DataRowBuilder, TRow> newRow)
        {
            this.newRow = newRow;
            TableName = name;
            BeginInit();
            Typed.AddColumns(this, columns);
            EndInit();
        }

        public int Count => Rows.Count;
        public TRow this[int index] => (TRow)Rows[index];
        internal void InitVars() { }
        public TRow NewTypedRow() => (TRow)NewRow();
        public void AddRow(TRow row) => Rows.Add(row);
        public TRow Find(params object[] key) => (TRow)Rows.Find(key);
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => newRow(builder);
        protected override Type GetRowType() => typeof(TRow);
    }

    #endregion

    #region SiteDescription, MasterTestRecord, BasicTestData (rest of the generated tables)

    public partial class SiteDescriptionDataTable
    {
        public SiteDescriptionDataTable()
        {
            TableName = "SiteDescription";
            BeginInit();
            InitClass();
            EndInit();
        }

        public int Count => Rows.Count;
        public SiteDescriptionRow this[int index] => (SiteDescriptionRow)Rows[index];
        public void AddSiteDescriptionRow(SiteDescriptionRow row) => Rows.Add(row);
        public SiteDescriptionRow FindBySiteDescription_Key(long SiteDescription_Key) => (SiteDescriptionRow)Rows.Find(SiteDescription_Key);

        public override DataTable Clone()
        {
            var cln = (SiteDescriptionDataTable)base.Clone();
            cln.InitVars();
            return cln;
        }

        internal DataColumn SiteIDColumn => columnSiteID;
        internal DataColumn SiteDescription_KeyColumn => columnSiteDescription_Key;
        internal DataColumn LocatorColumn => columnLocator;
        internal DataColumn TestDateColumn => columnTestDate;
        internal DataColumn PercentRegistrationColumn => columnPercentRegistration;
        internal DataColumn CustomerColumn => columnCustomer;
        internal DataColumn AccountNumberColumn => columnAccountNumber;
        internal DataColumn Address1Column => columnAddress1;
        internal DataColumn Address2Column => columnAddress2;
        internal DataColumn CityColumn => columnCity;
        internal DataColumn StateColumn => columnState;
        internal DataColumn ZipColumn => columnZip;
        internal DataColumn PrimaryVoltageColumn => columnPrimaryVoltage;
        internal DataColumn BillingMultiplierColumn => columnBillingMultiplier;
        internal DataColumn CT_A_KeyColumn => columnCT_A_Key;
        internal DataColumn CT_B_KeyColumn => columnCT_B_Key;
        internal DataColumn CT_C_KeyColumn => columnCT_C_Key;
        internal DataColumn CT_A_SNColumn => columnCT_A_SN;
        internal DataColumn CT_B_SNColumn => columnCT_B_SN;
        internal DataColumn CT_C_SNColumn => columnCT_C_SN;
    }

    public partial class SiteDescriptionRow
    {
        private readonly SiteDescriptionDataTable tableSiteDescription;

        /// <summary>The number that starts a legacy meter form ("9S" is form 9).</summary>
        private static readonly Regex MtrFormParser = new(@"^\s*(\d+)");

        public string CT_C_SN { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public long PT_A_Key { get => Typed.Get<long>(this); set => Typed.Set(this, value); }
        public long PT_B_Key { get => Typed.Get<long>(this); set => Typed.Set(this, value); }
        public long PT_C_Key { get => Typed.Get<long>(this); set => Typed.Set(this, value); }
        public string PT_A_SN { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public string PT_B_SN { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public string PT_C_SN { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public long Meter_Key { get => Typed.Get<long>(this); set => Typed.Set(this, value); }
        public string MeterSN { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public bool Enabled { get => Typed.Get<bool>(this); set => Typed.Set(this, value); }
        public DateTime LastModified { get => Typed.Get<DateTime>(this); set => Typed.Set(this, value); }
        public string MeterNumber { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public string Country { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public DateTime NextTest { get => Typed.Get<DateTime>(this); set => Typed.Set(this, value); }
        public long TestSetup_Key { get => Typed.Get<long>(this); set => Typed.Set(this, value); }
        public string ServiceTypeFileName { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public double Kt { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public string Telephone { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public string Service { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public string MeterForm { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public double OverallKt { get => Typed.Get<double>(this); set => Typed.Set(this, value); }

        public bool IsCustomerNull() => IsNull("Customer");
        public bool IsAccountNumberNull() => IsNull("AccountNumber");
        public bool IsAddress1Null() => IsNull("Address1");
        public bool IsAddress2Null() => IsNull("Address2");
        public bool IsCityNull() => IsNull("City");
        public bool IsStateNull() => IsNull("State");
        public bool IsZipNull() => IsNull("Zip");
        public bool IsCountryNull() => IsNull("Country");
        public bool IsBillingMultiplierNull() => IsNull("BillingMultiplier");
        public bool IsCT_A_KeyNull() => IsNull("CT_A_Key");
        public bool IsCT_B_KeyNull() => IsNull("CT_B_Key");
        public bool IsCT_C_KeyNull() => IsNull("CT_C_Key");
        public bool IsCT_A_SNNull() => IsNull("CT_A_SN");
        public bool IsCT_B_SNNull() => IsNull("CT_B_SN");
        public bool IsCT_C_SNNull() => IsNull("CT_C_SN");
        public bool IsPT_A_KeyNull() => IsNull("PT_A_Key");
        public bool IsPT_B_KeyNull() => IsNull("PT_B_Key");
        public bool IsPT_C_KeyNull() => IsNull("PT_C_Key");
        public bool IsPT_A_SNNull() => IsNull("PT_A_SN");
        public bool IsPT_B_SNNull() => IsNull("PT_B_SN");
        public bool IsPT_C_SNNull() => IsNull("PT_C_SN");
        public bool IsMeterSNNull() => IsNull("MeterSN");
        public bool IsMeterNumberNull() => IsNull("MeterNumber");
        public bool IsKtNull() => IsNull("Kt");
        public bool IsOverallKtNull() => IsNull("OverallKt");

        public MeterRow MeterRow => Typed.Parent<MeterRow>(this, "Meter_SiteDescription");
        public CTRow CTRow => Typed.Parent<CTRow>(this, "CTA_SiteDescription");
        public CTRow CTRowByCTB_SiteDescription => Typed.Parent<CTRow>(this, "CTB_SiteDescription");
        public CTRow CTRowByCTC_SiteDescription => Typed.Parent<CTRow>(this, "CTC_SiteDescription");
        public PTRow PTRowByPTA_SiteDescription => Typed.Parent<PTRow>(this, "PTA_SiteDescription");
        public PTRow PTRowByPTB_SiteDescription => Typed.Parent<PTRow>(this, "PTB_SiteDescription");
        public PTRow PTRowByPTC_SiteDescription => Typed.Parent<PTRow>(this, "PTC_SiteDescription");
    }

    public delegate void MasterTestRecordRowChangeEventHandler(object sender, MasterTestRecordRowChangeEvent e);

    public partial class MasterTestRecordRowChangeEvent(MasterTestRecordRow row, DataRowAction action) : EventArgs
    {
        public MasterTestRecordRow Row { get; } = row;
        public DataRowAction Action { get; } = action;
    }

    public partial class MasterTestRecordDataTable
    {
        public MasterTestRecordDataTable()
        {
            TableName = "MasterTestRecord";
            BeginInit();
            InitClass();
            EndInit();
        }

        public event MasterTestRecordRowChangeEventHandler MasterTestRecordRowChanging, MasterTestRecordRowChanged, MasterTestRecordRowDeleting, MasterTestRecordRowDeleted;
        public MasterTestRecordRow this[int index] => (MasterTestRecordRow)Rows[index];
        public void AddMasterTestRecordRow(MasterTestRecordRow row) => Rows.Add(row);
        public MasterTestRecordRow FindByMasterTestRecord_Key(long MasterTestRecord_Key) => (MasterTestRecordRow)Rows.Find(MasterTestRecord_Key);
    }

    public partial class MasterTestRecordRow : DataRow
    {
        internal MasterTestRecordRow(DataRowBuilder rb) : base(rb) { }

        public long MasterTestRecord_Key { get => Typed.Get<long>(this); set => Typed.Set(this, value); }
        public string SiteID { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public string TechName1 { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public string TechName2 { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public string Comment { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public string AnalyzerSN { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public DateTime CalibrationDate { get => Typed.Get<DateTime>(this); set => Typed.Set(this, value); }
        public DateTime Created { get => Typed.Get<DateTime>(this); set => Typed.Set(this, value); }
        public DateTime LastModified { get => Typed.Get<DateTime>(this); set => Typed.Set(this, value); }
        public long SiteDescription_Key { get => Typed.Get<long>(this); set => Typed.Set(this, value); }
        public bool IsCommentNull() => IsNull("Comment");

        public CTTestMasterRow[] GetCTTestMasterRows() => Typed.Children<CTTestMasterRow>(this, "MasterTestRecord_CTTestMaster");
        public PTTestMasterRow[] GetPTTestMasterRows() => Typed.Children<PTTestMasterRow>(this, "MasterTestRecord_PTTestMaster");
        public CTBurdenMeasureMasterRow[] GetCTBurdenMeasureMasterRows() => Typed.Children<CTBurdenMeasureMasterRow>(this, "MasterTestRecord_CTBurdenMeasureMaster");
        public PTBurdenMeasureMasterRow[] GetPTBurdenMeasureMasterRows() => Typed.Children<PTBurdenMeasureMasterRow>(this, "MasterTestRecord_PTBurdenMeasureMaster");
        public MeterTestMasterRow[] GetMeterTestMasterRows() => Typed.Children<MeterTestMasterRow>(this, "MasterTestRecord_MeterTestMaster");
        public OverallTestMasterRow[] GetOverallTestMasterRows() => Typed.Children<OverallTestMasterRow>(this, "MasterTestRecord_OverallTestMaster");
    }

    public delegate void BasicTestDataRowChangeEventHandler(object sender, BasicTestDataRowChangeEvent e);

    public partial class BasicTestDataRowChangeEvent(BasicTestDataRow row, DataRowAction action) : EventArgs
    {
        public BasicTestDataRow Row { get; } = row;
        public DataRowAction Action { get; } = action;
    }

    public partial class BasicTestDataDataTable
    {
        private DataColumn columnBasicTestData_Key, columnMasterTestRecord_Key, columnMeterTestMaster_Key, columnRecordDateTime, columnFrequency,
            columnVDesignator_A, columnVDesignator_B, columnVDesignator_C, columnIDesignator_A, columnIDesignator_B, columnIDesignator_C,
            columnVRMS_A, columnVRMS_B, columnVRMS_C, columnVRMS_N, columnIRMS_A, columnIRMS_B, columnIRMS_C, columnIRMS_N,
            columnVPhase_A, columnVPhase_B, columnVPhase_C, columnIPhase_A, columnIPhase_B, columnIPhase_C, columnPF_A, columnPF_B, columnPF_C,
            columnWatts_A, columnWatts_B, columnWatts_C, columnVA_A, columnVA_B, columnVA_C, columnVAR_A, columnVAR_B, columnVAR_C,
            columnQ_A, columnQ_B, columnQ_C, columnVTHD_A, columnVTHD_B, columnVTHD_C, columnITHD_A, columnITHD_B, columnITHD_C,
            columnVSys, columnISys, columnWattsSys, columnVASys, columnVARSys, columnQSys, columnVMode, columnIMode, columnWMode,
            columnVAMode, columnVARMode, columnVARSysMode, columnPFMode, columnDataMode, columnConnectionView,
            columnEXTPULSE1Phase, columnEXTPULSE1Mode, columnEXTPULSE1Value, columnEXTPULSE2Phase, columnEXTPULSE2Mode, columnEXTPULSE2Value,
            columnEXTPULSE3Phase, columnEXTPULSE3Mode, columnEXTPULSE3Value, columnVRMS_AB, columnVRMS_BC, columnVRMS_CA,
            columnVPhase_AB, columnVPhase_BC, columnVPhase_CA, columnIPhase_AB, columnIPhase_BC, columnIPhase_CA;

        public BasicTestDataDataTable()
        {
            TableName = "BasicTestData";
            BeginInit();
            InitClass();
            EndInit();
        }

        public event BasicTestDataRowChangeEventHandler BasicTestDataRowChanging, BasicTestDataRowChanged, BasicTestDataRowDeleting, BasicTestDataRowDeleted;
        public int Count => Rows.Count;
        public BasicTestDataRow this[int index] => (BasicTestDataRow)Rows[index];
    }

    public partial class BasicTestDataRow : DataRow
    {
        internal BasicTestDataRow(DataRowBuilder rb) : base(rb) { }

        public float Frequency { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float VTHD_A { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float VTHD_B { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float VTHD_C { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float ITHD_A { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float ITHD_B { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float ITHD_C { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public bool IsVTHD_ANull() => IsNull("VTHD_A");
        public bool IsVTHD_BNull() => IsNull("VTHD_B");
        public bool IsVTHD_CNull() => IsNull("VTHD_C");
        public bool IsITHD_ANull() => IsNull("ITHD_A");
        public bool IsITHD_BNull() => IsNull("ITHD_B");
        public bool IsITHD_CNull() => IsNull("ITHD_C");
    }

    #endregion

    #region Components

    public partial class MeterDataTable() : LegacyTable<MeterRow>("Meter",
        "Meter_Key BIGINT NOT NULL, MeterManufacturer_Key BIGINT NOT NULL DEFAULT 0, Model NVARCHAR(32), CatalogNumber NVARCHAR(50) NOT NULL DEFAULT '', " +
        "Form NVARCHAR(6), Base NVARCHAR(4), AccuracyClass REAL, Kt FLOAT, TransformerRated BIT NOT NULL DEFAULT 0, Voltage FLOAT, CurrentClass INT, " +
        "DemandPeriod INT, Frequency FLOAT, Standard INT, Enabled BIT NOT NULL DEFAULT 1, LastModified DATETIME NOT NULL, " +
        "Imax REAL DEFAULT 0, I_n REAL DEFAULT 0, Ist REAL DEFAULT 0, Style INT DEFAULT 0, PRIMARY KEY (Meter_Key)", b => new MeterRow(b));

    public partial class MeterRow(DataRowBuilder rb) : DataRow(rb)
    {
        public DateTime LastModified { get => Typed.Get<DateTime>(this); set => Typed.Set(this, value); }
    }

    public partial class CTDataTable() : LegacyTable<CTRow>("CT",
        "CT_Key BIGINT NOT NULL, CTManufacturer_Key BIGINT NOT NULL DEFAULT 0, Model NVARCHAR(32), CatalogNumber NVARCHAR(50) NOT NULL DEFAULT '', " +
        "AccuracyClass REAL, BurdenClass NVARCHAR(8), Ratio FLOAT, RatingFactor FLOAT, Frequency FLOAT, Standard INT, " +
        "Enabled BIT NOT NULL DEFAULT 1, LastModified DATETIME NOT NULL, PRIMARY KEY (CT_Key)", b => new CTRow(b));

    public partial class CTRow(DataRowBuilder rb) : DataRow(rb)
    {
        public DateTime LastModified { get => Typed.Get<DateTime>(this); set => Typed.Set(this, value); }
    }

    public partial class PTDataTable() : LegacyTable<PTRow>("PT",
        "PT_Key BIGINT NOT NULL, PTManufacturer_Key BIGINT NOT NULL DEFAULT 0, Model NVARCHAR(32), CatalogNumber NVARCHAR(50) NOT NULL DEFAULT '', " +
        "AccuracyClass REAL, BurdenClass NVARCHAR(8), Ratio FLOAT, RatedVoltage FLOAT, Frequency FLOAT, Standard INT, " +
        "Enabled BIT NOT NULL DEFAULT 1, LastModified DATETIME NOT NULL, PRIMARY KEY (PT_Key)", b => new PTRow(b));

    public partial class PTRow(DataRowBuilder rb) : DataRow(rb)
    {
        public DateTime LastModified { get => Typed.Get<DateTime>(this); set => Typed.Set(this, value); }
    }

    public partial class AMRDataTable() : LegacyTable<AMRRow>("AMR",
        "AMR_Key BIGINT NOT NULL, AMRManufacturer_Key BIGINT NOT NULL DEFAULT 0, Model NVARCHAR(32), CatalogNumber NVARCHAR(50) NOT NULL DEFAULT '', " +
        "Enabled BIT NOT NULL DEFAULT 1, LastModified DATETIME, PRIMARY KEY (AMR_Key)", b => new AMRRow(b));

    public partial class AMRRow(DataRowBuilder rb) : DataRow(rb);

    private const string ManufacturerColumns = "_Key BIGINT NOT NULL, Name NVARCHAR(32) NOT NULL, Enabled BIT NOT NULL DEFAULT 1, LastModified DATETIME, PRIMARY KEY (";

    public partial class MeterManufacturerDataTable() : LegacyTable<MeterManufacturerRow>("MeterManufacturer",
        "MeterManufacturer" + ManufacturerColumns + "MeterManufacturer_Key)", b => new MeterManufacturerRow(b));

    public partial class MeterManufacturerRow(DataRowBuilder rb) : DataRow(rb);

    public partial class CTManufacturerDataTable() : LegacyTable<CTManufacturerRow>("CTManufacturer",
        "CTManufacturer" + ManufacturerColumns + "CTManufacturer_Key)", b => new CTManufacturerRow(b));

    public partial class CTManufacturerRow(DataRowBuilder rb) : DataRow(rb);

    public partial class PTManufacturerDataTable() : LegacyTable<PTManufacturerRow>("PTManufacturer",
        "PTManufacturer" + ManufacturerColumns + "PTManufacturer_Key)", b => new PTManufacturerRow(b));

    public partial class PTManufacturerRow(DataRowBuilder rb) : DataRow(rb);

    public partial class AMRManufacturerDataTable() : LegacyTable<AMRManufacturerRow>("AMRManufacturer",
        "AMRManufacturer" + ManufacturerColumns + "AMRManufacturer_Key)", b => new AMRManufacturerRow(b));

    public partial class AMRManufacturerRow(DataRowBuilder rb) : DataRow(rb);

    public partial class StandardDataTable() : LegacyTable<StandardRow>("Standard",
        "Standard_Key BIGINT NOT NULL UNIQUE, Manufacturer NVARCHAR(32), Model NVARCHAR(16), AccuracyClass REAL, Kt REAL, Enabled BIT, " +
        "LastModified DATETIME, PRIMARY KEY (Standard_Key)", b => new StandardRow(b));

    public partial class StandardRow(DataRowBuilder rb) : DataRow(rb);

    public partial class ProbeDataTable() : LegacyTable<ProbeRow>("Probe",
        "Probe_Key BIGINT NOT NULL UNIQUE, Manufacturer NVARCHAR(32), Model NVARCHAR(16), AccuracyClass REAL, Kt REAL, Enabled BIT, " +
        "LastModified DATETIME, PRIMARY KEY (Probe_Key)", b => new ProbeRow(b));

    public partial class ProbeRow(DataRowBuilder rb) : DataRow(rb);

    public partial class TransducerDataTable() : LegacyTable<TransducerRow>("Transducer",
        "Transducer_Key BIGINT NOT NULL UNIQUE, Manufacturer NVARCHAR(32), ServiceTypeFileName NVARCHAR(32), Model NVARCHAR(16), " +
        "InputType NVARCHAR(5), OutputType NVARCHAR(5), InputMin REAL, InputMax REAL, OutputMin REAL, OutputMax REAL, TestVoltage REAL, " +
        "LastModified DATETIME, Enabled BIT DEFAULT 1, PRIMARY KEY (Transducer_Key)", b => new TransducerRow(b));

    public partial class TransducerRow(DataRowBuilder rb) : DataRow(rb);

    #endregion

    #region Reference tables

    public partial class CTBurdenClassDataTable() : LegacyTable<CTBurdenClassRow>("CTBurdenClass",
        "BurdenClass NVARCHAR(8) NOT NULL, Ohms FLOAT, VA FLOAT, PF FLOAT, PRIMARY KEY (BurdenClass)", b => new CTBurdenClassRow(b));

    public partial class CTBurdenClassRow(DataRowBuilder rb) : DataRow(rb);

    public partial class PTBurdenClassDataTable() : LegacyTable<PTBurdenClassRow>("PTBurdenClass",
        "BurdenClass NVARCHAR(8) NOT NULL, VA FLOAT, PF FLOAT, PRIMARY KEY (BurdenClass)", b => new PTBurdenClassRow(b));

    public partial class PTBurdenClassRow(DataRowBuilder rb) : DataRow(rb);

    public partial class CTPTAccuracyClassDataTable() : LegacyTable<CTPTAccuracyClassRow>("CTPTAccuracyClass",
        "AccuracyClass REAL NOT NULL, Variance FLOAT, PRIMARY KEY (AccuracyClass)", b => new CTPTAccuracyClassRow(b));

    public partial class CTPTAccuracyClassRow(DataRowBuilder rb) : DataRow(rb);

    public partial class MeterAccuracyClassDataTable() : LegacyTable<MeterAccuracyClassRow>("MeterAccuracyClass",
        "AccuracyClass REAL NOT NULL, Variance FLOAT, PRIMARY KEY (AccuracyClass)", b => new MeterAccuracyClassRow(b));

    public partial class MeterAccuracyClassRow(DataRowBuilder rb) : DataRow(rb);

    public partial class MeterCurrentClassDataTable() : LegacyTable<MeterCurrentClassRow>("MeterCurrentClass",
        "CurrentClass INT NOT NULL, PRIMARY KEY (CurrentClass)", b => new MeterCurrentClassRow(b));

    public partial class MeterCurrentClassRow(DataRowBuilder rb) : DataRow(rb);

    public partial class MeterFormDataTable() : LegacyTable<MeterFormRow>("MeterForm",
        "Form NVARCHAR(6) NOT NULL, Elements SMALLINT, Phases SMALLINT, Wires NVARCHAR(4), Description NVARCHAR(64), " +
        "ServiceTypeFileName NVARCHAR(32), Enabled BIT, LastModified DATETIME, Comment NVARCHAR(64), PRIMARY KEY (Form)", b => new MeterFormRow(b));

    public partial class MeterFormRow(DataRowBuilder rb) : DataRow(rb);

    public partial class LoadTypeCodesDataTable() : LegacyTable<LoadTypeCodesRow>("LoadTypeCodes",
        "Code NVARCHAR(10) NOT NULL, Description NVARCHAR(64), PRIMARY KEY (Code)", b => new LoadTypeCodesRow(b));

    public partial class LoadTypeCodesRow(DataRowBuilder rb) : DataRow(rb);

    public partial class ComponentTypeCodesDataTable() : LegacyTable<ComponentTypeCodesRow>("ComponentTypeCodes",
        "Code INT NOT NULL, Description NVARCHAR(64) NOT NULL", b => new ComponentTypeCodesRow(b));

    public partial class ComponentTypeCodesRow(DataRowBuilder rb) : DataRow(rb);

    public partial class DatabaseVersionDataTable() : LegacyTable<DatabaseVersionRow>("DatabaseVersion",
        "Major INT NOT NULL, Minor INT NOT NULL", b => new DatabaseVersionRow(b));

    public partial class DatabaseVersionRow(DataRowBuilder rb) : DataRow(rb);

    public partial class MeterServiceDefinitionDataTable() : LegacyTable<MeterServiceDefinitionRow>("MeterServiceDefinition",
        "MeterServiceDefinition_Key BIGINT NOT NULL UNIQUE, Service NVARCHAR(30) NOT NULL, FileName NVARCHAR(10) NOT NULL, MeterForm NVARCHAR(6), " +
        "PRIMARY KEY (MeterServiceDefinition_Key)", b => new MeterServiceDefinitionRow(b));

    public partial class MeterServiceDefinitionRow(DataRowBuilder rb) : DataRow(rb);

    public partial class IECMeterServiceDefinitionDataTable() : LegacyTable<IECMeterServiceDefinitionRow>("IECMeterServiceDefinition",
        "IECMeterServiceDefinition_Key BIGINT NOT NULL UNIQUE, Service NVARCHAR(30) NOT NULL, FileName NVARCHAR(10) NOT NULL, MeterForm NVARCHAR(6), " +
        "PRIMARY KEY (IECMeterServiceDefinition_Key)", b => new IECMeterServiceDefinitionRow(b));

    public partial class IECMeterServiceDefinitionRow(DataRowBuilder rb) : DataRow(rb);

    #endregion

    #region Setups

    public partial class TestSetupDataTable() : LegacyTable<TestSetupRow>("TestSetup",
        "TestSetup_Key BIGINT NOT NULL, Name NVARCHAR(64) NOT NULL, PhantomLoadSetup_Key BIGINT NOT NULL DEFAULT 0, Factory BIT NOT NULL DEFAULT 0, " +
        "HasCustomerLoadTest BIT NOT NULL DEFAULT 0, TestSeconds INT NOT NULL DEFAULT 0, TestRevs INT NOT NULL DEFAULT 0, EnergyTestMode SMALLINT NOT NULL DEFAULT 0, " +
        "HasDemandTest BIT NOT NULL DEFAULT 0, DemandIntervalMinutes INT NOT NULL DEFAULT 0, SyncToTimeClock BIT NOT NULL DEFAULT 0, " +
        "HasCTRatioTest BIT NOT NULL DEFAULT 0, CTMaxBurden FLOAT NOT NULL DEFAULT 0, CTTestMode INT NOT NULL DEFAULT 0, " +
        "HasPTRatioTest BIT NOT NULL DEFAULT 0, PTMaxBurden FLOAT NOT NULL DEFAULT 0, PTTestMode INT NOT NULL DEFAULT 0, " +
        "HasPhantomLoadTest BIT NOT NULL DEFAULT 0, Enabled BIT NOT NULL DEFAULT 1, LastModified DATETIME NOT NULL, HasRegisterTest BIT, " +
        "HasCTBurdenMeasure BIT, HasPTBurdenMeasure BIT, HasOverallTest BIT, PRIMARY KEY (TestSetup_Key)", b => new TestSetupRow(b));

    public partial class TestSetupRow(DataRowBuilder rb) : DataRow(rb);

    public partial class PhantomLoadSetupDataTable() : LegacyTable<PhantomLoadSetupRow>("PhantomLoadSetup",
        "PhantomLoadSetup_Key BIGINT NOT NULL, Name NVARCHAR(64) NOT NULL, Factory BIT NOT NULL DEFAULT 0, Enabled BIT NOT NULL DEFAULT 1, " +
        "LastModified DATETIME NOT NULL, PRIMARY KEY (PhantomLoadSetup_Key)", b => new PhantomLoadSetupRow(b));

    public partial class PhantomLoadSetupRow(DataRowBuilder rb) : DataRow(rb)
    {
        public PhantomLoadTestRow[] GetPhantomLoadTestRows() => Typed.Children<PhantomLoadTestRow>(this, "PhantomLoadSetup_PhantomLoadTest");
    }

    /// <summary>One test of a phantom load setup; TestIndex counts from 1.</summary>
    public partial class PhantomLoadTestDataTable() : LegacyTable<PhantomLoadTestRow>("PhantomLoadTest",
        "PhantomLoadTest_Key BIGINT NOT NULL, PhantomLoadSetup_Key BIGINT NOT NULL, TestIndex SMALLINT NOT NULL, Label NVARCHAR(64) NOT NULL DEFAULT '', " +
        "Phase NVARCHAR(8) NOT NULL DEFAULT 'All', Voltage NVARCHAR(10), Current FLOAT NOT NULL DEFAULT 0, CurrentPF FLOAT NOT NULL DEFAULT 1, " +
        "LeadLag NVARCHAR(4) NOT NULL DEFAULT 'Lag', Rotation NVARCHAR(4) NOT NULL DEFAULT 'ABC', EnergyDeliveredOrReceived NVARCHAR(3) NOT NULL DEFAULT 'DLV', " +
        "Time INT NOT NULL DEFAULT 0, EnergyTestMode TINYINT NOT NULL DEFAULT 0, Pulses INT NOT NULL DEFAULT 0, WeightValue FLOAT, " +
        "MeterTestErrorLimits FLOAT, PRIMARY KEY (PhantomLoadTest_Key)", b => new PhantomLoadTestRow(b));

    public partial class PhantomLoadTestRow(DataRowBuilder rb) : DataRow(rb)
    {
        public short TestIndex { get => Typed.Get<short>(this); set => Typed.Set(this, value); }
        public string Label { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public string Phase { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public string Voltage { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public double Current { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double CurrentPF { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public string LeadLag { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public string Rotation { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public string EnergyDeliveredOrReceived { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public int Time { get => Typed.Get<int>(this); set => Typed.Set(this, value); }
        public byte EnergyTestMode { get => Typed.Get<byte>(this); set => Typed.Set(this, value); }
    }

    #endregion

    #region Test records

    public partial class ComponentTestRecordDataTable() : LegacyTable<ComponentTestRecordRow>("ComponentTestRecord",
        "ComponentTestRecord_Key BIGINT NOT NULL UNIQUE, TechName NVARCHAR(32) NOT NULL, Comment NVARCHAR(2000), AnalyzerSN NVARCHAR(20) NOT NULL, " +
        "CalibrationDate DATETIME NOT NULL, Created DATETIME NOT NULL, TimeZoneBiasMinutes INT NOT NULL DEFAULT 300, " +
        "UTS11 NVARCHAR(32) NOT NULL DEFAULT '', UTS12 NVARCHAR(32) NOT NULL DEFAULT '', UTS13 NVARCHAR(32) NOT NULL DEFAULT '', " +
        "UTS21 NVARCHAR(32) NOT NULL DEFAULT '', UTS22 NVARCHAR(32) NOT NULL DEFAULT '', UTS23 NVARCHAR(32) NOT NULL DEFAULT '', " +
        "UTS31 NVARCHAR(32) NOT NULL DEFAULT '', UTS32 NVARCHAR(32) NOT NULL DEFAULT '', UTS33 NVARCHAR(32) NOT NULL DEFAULT '', " +
        "UTS41 NVARCHAR(32) NOT NULL DEFAULT '', UTS42 NVARCHAR(32) NOT NULL DEFAULT '', UTS43 NVARCHAR(32) NOT NULL DEFAULT '', " +
        "TestDate DATETIME, CompSN NVARCHAR(20) NOT NULL DEFAULT '', Kt REAL, CompCustSN NVARCHAR(50), ComponentKey BIGINT NOT NULL, " +
        "ComponentType INT NOT NULL, ServiceTypeFileName NVARCHAR(32), PRIMARY KEY (ComponentTestRecord_Key)", b => new ComponentTestRecordRow(b));

    public partial class ComponentTestRecordRow(DataRowBuilder rb) : DataRow(rb)
    {
        public long ComponentTestRecord_Key { get => Typed.Get<long>(this); set => Typed.Set(this, value); }
        public string Comment { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public string AnalyzerSN { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public DateTime CalibrationDate { get => Typed.Get<DateTime>(this); set => Typed.Set(this, value); }
        public DateTime TestDate { get => Typed.Get<DateTime>(this); set => Typed.Set(this, value); }
        public string CompSN { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public float Kt { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public long ComponentKey { get => Typed.Get<long>(this); set => Typed.Set(this, value); }
        public int ComponentType { get => Typed.Get<int>(this); set => Typed.Set(this, value); }
    }

    /// <summary>One meter test; LoadType tells customer load (CL), phantom load (PL) and demand interval (DI) apart.</summary>
    public partial class MeterTestMasterDataTable() : LegacyTable<MeterTestMasterRow>("MeterTestMaster",
        "MeterTestMaster_Key BIGINT NOT NULL, MasterTestRecord_Key BIGINT NOT NULL, MeterTestGroup_Key BIGINT NOT NULL DEFAULT 0, " +
        "PhantomLoadSetup_Key BIGINT NOT NULL DEFAULT 0, LoadType NVARCHAR(10) NOT NULL, TestIndex SMALLINT NOT NULL DEFAULT 0, " +
        "TimeTestBegan DATETIME NOT NULL, TimeTestSaved DATETIME NOT NULL, TestSeconds REAL NOT NULL, EnergyTestMode SMALLINT NOT NULL, " +
        "PulseCount REAL NOT NULL, ExternalPulseCount INT NOT NULL DEFAULT 0, Kt FLOAT NOT NULL, " +
        "DemandIntervalInMinutes INT NOT NULL DEFAULT 5, UseInternalPulser INT NOT NULL DEFAULT 0, PRIMARY KEY (MeterTestMaster_Key)", b => new MeterTestMasterRow(b));

    public partial class MeterTestMasterRow(DataRowBuilder rb) : DataRow(rb)
    {
        public long MeterTestMaster_Key { get => Typed.Get<long>(this); set => Typed.Set(this, value); }
        public long MasterTestRecord_Key { get => Typed.Get<long>(this); set => Typed.Set(this, value); }
        public long MeterTestGroup_Key { get => Typed.Get<long>(this); set => Typed.Set(this, value); }
        public long PhantomLoadSetup_Key { get => Typed.Get<long>(this); set => Typed.Set(this, value); }
        public string LoadType { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public short TestIndex { get => Typed.Get<short>(this); set => Typed.Set(this, value); }
        public DateTime TimeTestBegan { get => Typed.Get<DateTime>(this); set => Typed.Set(this, value); }
        public DateTime TimeTestSaved { get => Typed.Get<DateTime>(this); set => Typed.Set(this, value); }
        public float TestSeconds { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public short EnergyTestMode { get => Typed.Get<short>(this); set => Typed.Set(this, value); }
        public float PulseCount { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public int ExternalPulseCount { get => Typed.Get<int>(this); set => Typed.Set(this, value); }
        public double Kt { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public int UseInternalPulser { get => Typed.Get<int>(this); set => Typed.Set(this, value); }

        public PhantomLoadSetupRow PhantomLoadSetupRow => Typed.Parent<PhantomLoadSetupRow>(this, "PhantomLoadSetup_MeterTestMaster");
        public MeterTestIntervalDetailRow[] GetMeterTestIntervalDetailRows() => Typed.Children<MeterTestIntervalDetailRow>(this, "MeterTestMaster_MeterTestIntervalDetail");
        public BasicTestDataRow[] GetBasicTestDataRows() => Typed.Children<BasicTestDataRow>(this, "MeterTestMaster_BasicTestData");
    }

    public partial class MeterTestIntervalDetailDataTable() : LegacyTable<MeterTestIntervalDetailRow>("MeterTestIntervalDetail",
        "MeterTestIntervalDetail_Key BIGINT NOT NULL, MeterTestMaster_Key BIGINT NOT NULL, [Index] SMALLINT NOT NULL, DateTime DATETIME NOT NULL, " +
        "TimeSeconds REAL NOT NULL, Voltage REAL NOT NULL, Current REAL NOT NULL, PF REAL NOT NULL, W REAL NOT NULL, VA REAL NOT NULL, VAR REAL NOT NULL, " +
        "MeasuredPulses INT NOT NULL, ExpectedPulses REAL NOT NULL, PercentRegistration REAL NOT NULL, Label NVARCHAR(100) NOT NULL DEFAULT '', Passed SMALLINT, " +
        "Watts_A FLOAT, Watts_B FLOAT, Watts_C FLOAT, VA_A FLOAT, VA_B FLOAT, VA_C FLOAT, VAR_A FLOAT, VAR_B FLOAT, VAR_C FLOAT, " +
        "VRMS_A FLOAT, VRMS_B FLOAT, VRMS_C FLOAT, IRMS_A FLOAT, IRMS_B FLOAT, IRMS_C FLOAT, VPhase_A FLOAT, VPhase_B FLOAT, VPhase_C FLOAT, " +
        "IPhase_A FLOAT, IPhase_B FLOAT, IPhase_C FLOAT, PF_A FLOAT, PF_B FLOAT, PF_C FLOAT, PRIMARY KEY (MeterTestIntervalDetail_Key)", b => new MeterTestIntervalDetailRow(b));

    public partial class MeterTestIntervalDetailRow(DataRowBuilder rb) : DataRow(rb)
    {
        public long MeterTestMaster_Key { get => Typed.Get<long>(this); set => Typed.Set(this, value); }
        public short Index { get => Typed.Get<short>(this); set => Typed.Set(this, value); }
        public DateTime DateTime { get => Typed.Get<DateTime>(this); set => Typed.Set(this, value); }
        public float TimeSeconds { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float Voltage { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float Current { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float PF { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float W { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float VA { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float VAR { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public int MeasuredPulses { get => Typed.Get<int>(this); set => Typed.Set(this, value); }
        public float ExpectedPulses { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float PercentRegistration { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public string Label { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public short Passed { get => Typed.Get<short>(this); set => Typed.Set(this, value); }
        public double Watts_A { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double Watts_B { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double Watts_C { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double VA_A { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double VA_B { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double VA_C { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double VAR_A { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double VAR_B { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double VAR_C { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double VRMS_A { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double VRMS_B { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double VRMS_C { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double IRMS_A { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double IRMS_B { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double IRMS_C { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double VPhase_A { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double VPhase_B { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double VPhase_C { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double IPhase_A { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double IPhase_B { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double IPhase_C { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double PF_A { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double PF_B { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double PF_C { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public bool IsPassedNull() => IsNull("Passed");
        public bool IsVRMS_ANull() => IsNull("VRMS_A");
        public bool IsVRMS_BNull() => IsNull("VRMS_B");
        public bool IsVRMS_CNull() => IsNull("VRMS_C");
        public bool IsVPhase_ANull() => IsNull("VPhase_A");
        public bool IsVPhase_BNull() => IsNull("VPhase_B");
        public bool IsVPhase_CNull() => IsNull("VPhase_C");
        public bool IsIRMS_ANull() => IsNull("IRMS_A");
        public bool IsIRMS_BNull() => IsNull("IRMS_B");
        public bool IsIRMS_CNull() => IsNull("IRMS_C");
        public bool IsIPhase_ANull() => IsNull("IPhase_A");
        public bool IsIPhase_BNull() => IsNull("IPhase_B");
        public bool IsIPhase_CNull() => IsNull("IPhase_C");
        public bool IsPF_ANull() => IsNull("PF_A");
        public bool IsPF_BNull() => IsNull("PF_B");
        public bool IsPF_CNull() => IsNull("PF_C");
        public bool IsWatts_ANull() => IsNull("Watts_A");
        public bool IsWatts_BNull() => IsNull("Watts_B");
        public bool IsWatts_CNull() => IsNull("Watts_C");
        public bool IsVA_ANull() => IsNull("VA_A");
        public bool IsVA_BNull() => IsNull("VA_B");
        public bool IsVA_CNull() => IsNull("VA_C");
        public bool IsVAR_ANull() => IsNull("VAR_A");
        public bool IsVAR_BNull() => IsNull("VAR_B");
        public bool IsVAR_CNull() => IsNull("VAR_C");
    }

    public partial class OverallTestMasterDataTable() : LegacyTable<OverallTestMasterRow>("OverallTestMaster",
        "OverallTestMaster_Key BIGINT NOT NULL UNIQUE, MasterTestRecord_Key BIGINT NOT NULL, EnergyTestMode SMALLINT NOT NULL, OverallKh REAL NOT NULL, " +
        "TestTime REAL NOT NULL, TestRevs INT NOT NULL, UseInternalPulser SMALLINT NOT NULL, NumOfWraps SMALLINT NOT NULL, DateTime DATETIME NOT NULL, " +
        "PercentRegistration REAL NOT NULL, TimeSeconds REAL NOT NULL, PulsesExpected REAL NOT NULL, PulsesActual REAL NOT NULL, PF REAL NOT NULL, " +
        "Wh REAL NOT NULL, VAh REAL NOT NULL, VARh REAL NOT NULL, V REAL NOT NULL, I REAL NOT NULL, Passed INT NOT NULL, " +
        "Watts_A FLOAT, Watts_B FLOAT, Watts_C FLOAT, VA_A FLOAT, VA_B FLOAT, VA_C FLOAT, VAR_A FLOAT, VAR_B FLOAT, VAR_C FLOAT, " +
        "VRMS_A FLOAT, VRMS_B FLOAT, VRMS_C FLOAT, IRMS_A FLOAT, IRMS_B FLOAT, IRMS_C FLOAT, VPhase_A FLOAT, VPhase_B FLOAT, VPhase_C FLOAT, " +
        "IPhase_A FLOAT, IPhase_B FLOAT, IPhase_C FLOAT, PF_A FLOAT, PF_B FLOAT, PF_C FLOAT, PRIMARY KEY (OverallTestMaster_Key)", b => new OverallTestMasterRow(b));

    public partial class OverallTestMasterRow(DataRowBuilder rb) : DataRow(rb)
    {
        public long OverallTestMaster_Key { get => Typed.Get<long>(this); set => Typed.Set(this, value); }
        public short EnergyTestMode { get => Typed.Get<short>(this); set => Typed.Set(this, value); }
        public float OverallKh { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float TestTime { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public short UseInternalPulser { get => Typed.Get<short>(this); set => Typed.Set(this, value); }
        public DateTime DateTime { get => Typed.Get<DateTime>(this); set => Typed.Set(this, value); }
        public float PercentRegistration { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float TimeSeconds { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float PulsesExpected { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float PulsesActual { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float Wh { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float VAh { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float VARh { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float V { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float I { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public int Passed { get => Typed.Get<int>(this); set => Typed.Set(this, value); }
        public double Watts_A { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double Watts_B { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double Watts_C { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double VA_A { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double VA_B { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double VA_C { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double VAR_A { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double VAR_B { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double VAR_C { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double VRMS_A { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double VRMS_B { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double VRMS_C { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double IRMS_A { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double IRMS_B { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double IRMS_C { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double VPhase_A { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double VPhase_B { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double VPhase_C { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double IPhase_A { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double IPhase_B { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double IPhase_C { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public BasicTestDataRow[] GetBasicTestDataRows() => Typed.Children<BasicTestDataRow>(this, "OverallTestMaster_BasicTestData");
    }

    public partial class CTTestMasterDataTable() : LegacyTable<CTTestMasterRow>("CTTestMaster",
        "CTTestMaster_Key BIGINT NOT NULL, MasterTestRecord_Key BIGINT NOT NULL, DateTime DATETIME NOT NULL, Phase NVARCHAR(2) NOT NULL, " +
        "PrimaryProbe NVARCHAR(32) NOT NULL DEFAULT '', PrimaryProbeSN NVARCHAR(32) NOT NULL DEFAULT '', " +
        "SecondaryProbe NVARCHAR(32) NOT NULL DEFAULT '', SecondaryProbeSN NVARCHAR(32) NOT NULL DEFAULT '', PRIMARY KEY (CTTestMaster_Key)", b => new CTTestMasterRow(b));

    public partial class CTTestMasterRow(DataRowBuilder rb) : DataRow(rb)
    {
        public long CTTestMaster_Key { get => Typed.Get<long>(this); set => Typed.Set(this, value); }
        public long MasterTestRecord_Key { get => Typed.Get<long>(this); set => Typed.Set(this, value); }
        public DateTime DateTime { get => Typed.Get<DateTime>(this); set => Typed.Set(this, value); }
        public string Phase { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public string PrimaryProbe { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public string PrimaryProbeSN { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public string SecondaryProbe { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public string SecondaryProbeSN { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public CTTestDetailRow[] GetCTTestDetailRows() => Typed.Children<CTTestDetailRow>(this, "CTTestMaster_CTTestDetail");
    }

    public partial class CTTestDetailDataTable() : LegacyTable<CTTestDetailRow>("CTTestDetail",
        "CTTestDetail_Key BIGINT NOT NULL, CTTestMaster_Key BIGINT NOT NULL, Burden REAL NOT NULL, PrimaryAmps REAL NOT NULL, " +
        "SecondaryAmps REAL NOT NULL, PhaseShift REAL NOT NULL, Ohms FLOAT, PRIMARY KEY (CTTestDetail_Key)", b => new CTTestDetailRow(b));

    public partial class CTTestDetailRow(DataRowBuilder rb) : DataRow(rb)
    {
        public float Burden { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float PrimaryAmps { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float SecondaryAmps { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float PhaseShift { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public double Ohms { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public bool IsOhmsNull() => IsNull("Ohms");
    }

    public partial class PTTestMasterDataTable() : LegacyTable<PTTestMasterRow>("PTTestMaster",
        "PTTestMaster_Key BIGINT NOT NULL, MasterTestRecord_Key BIGINT NOT NULL, DateTime DATETIME NOT NULL, Phase NVARCHAR(2) NOT NULL, " +
        "PrimaryProbe NVARCHAR(32) NOT NULL DEFAULT '', PrimaryProbeSN NVARCHAR(32) NOT NULL DEFAULT '', PRIMARY KEY (PTTestMaster_Key)", b => new PTTestMasterRow(b));

    public partial class PTTestMasterRow(DataRowBuilder rb) : DataRow(rb)
    {
        public long PTTestMaster_Key { get => Typed.Get<long>(this); set => Typed.Set(this, value); }
        public DateTime DateTime { get => Typed.Get<DateTime>(this); set => Typed.Set(this, value); }
        public string Phase { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public string PrimaryProbe { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public string PrimaryProbeSN { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
        public PTTestDetailRow[] GetPTTestDetailRows() => Typed.Children<PTTestDetailRow>(this, "PTTestMaster_PTTestDetail");
    }

    public partial class PTTestDetailDataTable() : LegacyTable<PTTestDetailRow>("PTTestDetail",
        "PTTestDetail_Key BIGINT NOT NULL, PTTestMaster_Key BIGINT NOT NULL, Burden REAL NOT NULL, PrimaryVolts REAL NOT NULL, " +
        "SecondaryVolts REAL NOT NULL, PhaseShift REAL NOT NULL, PRIMARY KEY (PTTestDetail_Key)", b => new PTTestDetailRow(b));

    public partial class PTTestDetailRow(DataRowBuilder rb) : DataRow(rb)
    {
        public float Burden { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float PrimaryVolts { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float SecondaryVolts { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float PhaseShift { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
    }

    private const string BurdenMeasureColumns = "_Key BIGINT NOT NULL UNIQUE, MasterTestRecord_Key BIGINT NOT NULL, VoltageA REAL NOT NULL, CurrentA REAL NOT NULL, " +
        "BurdenA REAL NOT NULL, VoltageB REAL NOT NULL, CurrentB REAL NOT NULL, BurdenB REAL NOT NULL, VoltageC REAL NOT NULL, CurrentC REAL NOT NULL, " +
        "BurdenC REAL NOT NULL, DateTime DATETIME, WireLengthA FLOAT DEFAULT 0, WireLengthB FLOAT DEFAULT 0, WireLengthC FLOAT DEFAULT 0, " +
        "WireDiameterA SMALLINT, WireDiameterB SMALLINT, WireDiameterC SMALLINT, WireResistanceA FLOAT, WireResistanceB FLOAT, WireResistanceC FLOAT, " +
        "WireLengthUnits INT DEFAULT 0, WireDiameterUnits INT DEFAULT 0, PRIMARY KEY (";

    public partial class CTBurdenMeasureMasterDataTable() : LegacyTable<CTBurdenMeasureMasterRow>("CTBurdenMeasureMaster",
        "CTBurdenMeasureMaster" + BurdenMeasureColumns + "CTBurdenMeasureMaster_Key)", b => new CTBurdenMeasureMasterRow(b));

    public partial class CTBurdenMeasureMasterRow(DataRowBuilder rb) : BurdenMeasureRow(rb)
    {
        public long CTBurdenMeasureMaster_Key { get => Typed.Get<long>(this); set => Typed.Set(this, value); }
    }

    public partial class PTBurdenMeasureMasterDataTable() : LegacyTable<PTBurdenMeasureMasterRow>("PTBurdenMeasureMaster",
        "PTBurdenMeasureMaster" + BurdenMeasureColumns + "PTBurdenMeasureMaster_Key)", b => new PTBurdenMeasureMasterRow(b));

    public partial class PTBurdenMeasureMasterRow(DataRowBuilder rb) : BurdenMeasureRow(rb)
    {
        public long PTBurdenMeasureMaster_Key { get => Typed.Get<long>(this); set => Typed.Set(this, value); }
    }

    /// <summary>The columns CT and PT burden measures share.</summary>
    public abstract class BurdenMeasureRow(DataRowBuilder rb) : DataRow(rb)
    {
        public DateTime DateTime { get => Typed.Get<DateTime>(this); set => Typed.Set(this, value); }
        public float VoltageA { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float VoltageB { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float VoltageC { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float CurrentA { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float CurrentB { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float CurrentC { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float BurdenA { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float BurdenB { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public float BurdenC { get => Typed.Get<float>(this); set => Typed.Set(this, value); }
        public double WireLengthA { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double WireLengthB { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double WireLengthC { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public short WireDiameterA { get => Typed.Get<short>(this); set => Typed.Set(this, value); }
        public short WireDiameterB { get => Typed.Get<short>(this); set => Typed.Set(this, value); }
        public short WireDiameterC { get => Typed.Get<short>(this); set => Typed.Set(this, value); }
        public double WireResistanceA { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double WireResistanceB { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public double WireResistanceC { get => Typed.Get<double>(this); set => Typed.Set(this, value); }
        public int WireLengthUnits { get => Typed.Get<int>(this); set => Typed.Set(this, value); }
        public int WireDiameterUnits { get => Typed.Get<int>(this); set => Typed.Set(this, value); }
    }

    public partial class PhantomLoadDemandTestMasterDataTable() : LegacyTable<PhantomLoadDemandTestMasterRow>("PhantomLoadDemandTestMaster",
        "PhantomLoadDemandTestMaster_Key BIGINT NOT NULL UNIQUE, MasterTestRecord_Key BIGINT NOT NULL, Mode NVARCHAR(5), DemandInterval INT, " +
        "TestAmps FLOAT, ActualDemand FLOAT, MeterDemand FLOAT, DateTime DATETIME NOT NULL, PRIMARY KEY (PhantomLoadDemandTestMaster_Key)", b => new PhantomLoadDemandTestMasterRow(b));

    public partial class PhantomLoadDemandTestMasterRow(DataRowBuilder rb) : DataRow(rb);

    public partial class StandardTestMasterDataTable() : LegacyTable<StandardTestMasterRow>("StandardTestMaster",
        "StandardTestMaster_Key BIGINT NOT NULL UNIQUE, MasterTestRecord_Key BIGINT NOT NULL, TestDate DATETIME NOT NULL, Phase INT, TestMode INT, " +
        "TestTime FLOAT, ExternalStandard FLOAT, ReferenceStandard FLOAT, PRIMARY KEY (StandardTestMaster_Key)", b => new StandardTestMasterRow(b));

    public partial class StandardTestMasterRow(DataRowBuilder rb) : DataRow(rb);

    public partial class TransducerTestMasterDataTable() : LegacyTable<TransducerTestMasterRow>("TransducerTestMaster",
        "TransducerTestMaster_Key BIGINT NOT NULL UNIQUE, MasterTestRecord_Key BIGINT NOT NULL, InputType NVARCHAR(5), OutputType NVARCHAR(5), " +
        "InputMin REAL, InputMax REAL, OutputMin REAL, OutputMax REAL, TestVoltage REAL, DateTime DATETIME, TransducerMeasured REAL, " +
        "PowermasterMeasured REAL, Registration REAL, Error REAL, PRIMARY KEY (TransducerTestMaster_Key)", b => new TransducerTestMasterRow(b));

    public partial class TransducerTestMasterRow(DataRowBuilder rb) : DataRow(rb);

    public partial class RegisterTestMasterDataTable() : LegacyTable<RegisterTestMasterRow>("RegisterTestMaster",
        "RegisterTestMaster_Key BIGINT NOT NULL UNIQUE, MasterTestRecord_Key BIGINT NOT NULL, Mode INT NOT NULL, TestAmps REAL NOT NULL, " +
        "MeterRegister REAL NOT NULL, MeasuredRegister REAL NOT NULL, DateTime DATETIME, Passed SMALLINT NOT NULL, TestTimeLength INT NOT NULL, " +
        "RegisterTestErrorLimits REAL NOT NULL, MeterAccumulation FLOAT, CTRatio FLOAT, PTRatio FLOAT, PRIMARY KEY (RegisterTestMaster_Key)", b => new RegisterTestMasterRow(b));

    public partial class RegisterTestMasterRow(DataRowBuilder rb) : DataRow(rb);

    #endregion

    #region Files

    private const string FileColumns = "_Key BIGINT NOT NULL UNIQUE, MasterTestRecord_Key BIGINT NOT NULL, MeterTestMaster_Key BIGINT NOT NULL, " +
        "DateTime DATETIME NOT NULL, FileName NVARCHAR(256) NOT NULL, PRIMARY KEY (";

    public partial class WaveformDataTable() : LegacyTable<WaveformRow>("Waveform", "Waveform" + FileColumns + "Waveform_Key)", b => new WaveformRow(b));

    public partial class WaveformRow(DataRowBuilder rb) : FileRow(rb);

    public partial class HarmonicDataTable() : LegacyTable<HarmonicRow>("Harmonic", "Harmonic" + FileColumns + "Harmonic_Key)", b => new HarmonicRow(b));

    public partial class HarmonicRow(DataRowBuilder rb) : FileRow(rb);

    /// <summary>A file the analyzer stored beside the .sdf, named by FileName.</summary>
    public abstract class FileRow(DataRowBuilder rb) : DataRow(rb)
    {
        public long MeterTestMaster_Key { get => Typed.Get<long>(this); set => Typed.Set(this, value); }
        public DateTime DateTime { get => Typed.Get<DateTime>(this); set => Typed.Set(this, value); }
        public string FileName { get => Typed.Get<string>(this); set => Typed.Set(this, value); }
    }

    public partial class DataTrendFileDataTable() : LegacyTable<DataTrendFileRow>("DataTrendFile",
        "DataTrendFile_Key BIGINT NOT NULL UNIQUE, MasterTestRecord_Key BIGINT NOT NULL, DateTime DATETIME NOT NULL, FileName NVARCHAR(256) NOT NULL, " +
        "PRIMARY KEY (DataTrendFile_Key)", b => new DataTrendFileRow(b));

    public partial class DataTrendFileRow(DataRowBuilder rb) : DataRow(rb);

    public partial class CalibrationVerificationFileDataTable() : LegacyTable<CalibrationVerificationFileRow>("CalibrationVerificationFile",
        "CalibrationVerificationFile_Key BIGINT NOT NULL UNIQUE, DateTime DATETIME NOT NULL, TestMode NVARCHAR(10) NOT NULL, FileName NVARCHAR(256) NOT NULL, " +
        "PRIMARY KEY (CalibrationVerificationFile_Key)", b => new CalibrationVerificationFileRow(b));

    public partial class CalibrationVerificationFileRow(DataRowBuilder rb) : DataRow(rb);

    #endregion
}
