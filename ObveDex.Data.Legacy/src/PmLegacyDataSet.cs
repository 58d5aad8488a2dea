/*
 * Defines the column schema of a typed in-memory table of site description records and makes every
 * row in it a SiteDescriptionRow. InitClass creates 107 columns in a fixed order and keeps a field
 * for each one. It then makes SiteDescription_Key the primary key and sets nullability, maximum
 * length and default values on many columns. InitVars fills the same fields by looking up, by
 * name, columns the table already holds, so both methods must use identical column names.
 * NewSiteDescriptionRow goes through the base NewRow and the NewRowFromBuilder override, which is
 * how each row object becomes a SiteDescriptionRow.
 */
namespace ObveDex.Data.Legacy;

/// <summary>
///Represents a strongly typed in-memory cache of data.
///</summary>
public partial class PmLegacyDataSet : global::System.Data.DataSet
{
    /// <summary>
    ///Represents the strongly named DataTable class.
    ///</summary>
    [global::System.Serializable()]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
    public partial class SiteDescriptionDataTable : global::System.Data.TypedTableBase<SiteDescriptionRow>
    {
        /// <summary>
        /// Points each column field at the column of the same name already in Columns, and creates
        /// or adds nothing itself. It therefore needs the columns to be present first, for example
        /// after InitClass has run on this table. The name indexer on the column collection returns
        /// null for a name it cannot find, so a name here that differs from the one in InitClass
        /// leaves its field null without any error at this point. The failure shows up later, when
        /// the typed accessors use that field.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        internal void InitVars()
        {
            // SiteID is looked up first to match InitClass, although lookup by name does not
            // depend on order. Each string here must match the column name given in InitClass
            // character for character.
            columnSiteID = base.Columns["SiteID"];
            // This field refers to the primary key column, so anything that depends on the key,
            // such as finding a row, needs this field set.
            columnSiteDescription_Key = base.Columns["SiteDescription_Key"];
            columnLocator = base.Columns["Locator"];
            columnTestDate = base.Columns["TestDate"];
            columnPercentRegistration = base.Columns["PercentRegistration"];
            columnCustomer = base.Columns["Customer"];
            columnAccountNumber = base.Columns["AccountNumber"];
            columnAddress1 = base.Columns["Address1"];
            columnAddress2 = base.Columns["Address2"];
            columnCity = base.Columns["City"];
            columnState = base.Columns["State"];
            columnZip = base.Columns["Zip"];
            columnPrimaryVoltage = base.Columns["PrimaryVoltage"];
            columnBillingMultiplier = base.Columns["BillingMultiplier"];
            // The three CT_*_Key and three PT_*_Key lookups below bind fields for long columns
            // that default to 0 rather than DBNull.
            columnCT_A_Key = base.Columns["CT_A_Key"];
            columnCT_B_Key = base.Columns["CT_B_Key"];
            columnCT_C_Key = base.Columns["CT_C_Key"];
            columnCT_A_SN = base.Columns["CT_A_SN"];
            columnCT_B_SN = base.Columns["CT_B_SN"];
            columnCT_C_SN = base.Columns["CT_C_SN"];
            columnPT_A_Key = base.Columns["PT_A_Key"];
            columnPT_B_Key = base.Columns["PT_B_Key"];
            columnPT_C_Key = base.Columns["PT_C_Key"];
            columnPT_A_SN = base.Columns["PT_A_SN"];
            columnPT_B_SN = base.Columns["PT_B_SN"];
            columnPT_C_SN = base.Columns["PT_C_SN"];
            // Meter_Key and AMR_Key are bound the same way as the CT and PT keys; their columns
            // also default to 0.
            columnMeter_Key = base.Columns["Meter_Key"];
            columnMeterSN = base.Columns["MeterSN"];
            columnAMR_Key = base.Columns["AMR_Key"];
            columnAMR_SN = base.Columns["AMR_SN"];
            columnEnabled = base.Columns["Enabled"];
            columnLastModified = base.Columns["LastModified"];
            columnMeterNumber = base.Columns["MeterNumber"];
            columnCountry = base.Columns["Country"];
            columnNextTest = base.Columns["NextTest"];
            columnSubstation = base.Columns["Substation"];
            columnCommunicationID = base.Columns["CommunicationID"];
            // CustomField1 and CustomField2 come between CommunicationID and TestSetup_Key here,
            // as they do in InitClass. Lookup by name works in any order, but keeping this order
            // makes the two methods easy to compare.
            columnCustomField1 = base.Columns["CustomField1"];
            columnCustomField2 = base.Columns["CustomField2"];
            columnTestSetup_Key = base.Columns["TestSetup_Key"];
            columnServiceTypeFileName = base.Columns["ServiceTypeFileName"];
            // Kt, and OverallKt at the end, are the double columns. They have no default, so new
            // rows hold DBNull in them.
            columnKt = base.Columns["Kt"];
            columnMeterNetworkAddress = base.Columns["MeterNetworkAddress"];
            columnInstructions = base.Columns["Instructions"];
            columnTelephone = base.Columns["Telephone"];
            // CustomField3 through CustomField60 follow in sequence. Each is a string column
            // limited to 30 characters.
            columnCustomField3 = base.Columns["CustomField3"];
            columnCustomField4 = base.Columns["CustomField4"];
            columnCustomField5 = base.Columns["CustomField5"];
            columnCustomField6 = base.Columns["CustomField6"];
            columnCustomField7 = base.Columns["CustomField7"];
            columnCustomField8 = base.Columns["CustomField8"];
            columnCustomField9 = base.Columns["CustomField9"];
            columnCustomField10 = base.Columns["CustomField10"];
            columnCustomField11 = base.Columns["CustomField11"];
            columnCustomField12 = base.Columns["CustomField12"];
            columnCustomField13 = base.Columns["CustomField13"];
            columnCustomField14 = base.Columns["CustomField14"];
            columnCustomField15 = base.Columns["CustomField15"];
            columnCustomField16 = base.Columns["CustomField16"];
            columnCustomField17 = base.Columns["CustomField17"];
            columnCustomField18 = base.Columns["CustomField18"];
            columnCustomField19 = base.Columns["CustomField19"];
            columnCustomField20 = base.Columns["CustomField20"];
            columnCustomField21 = base.Columns["CustomField21"];
            columnCustomField22 = base.Columns["CustomField22"];
            columnCustomField23 = base.Columns["CustomField23"];
            columnCustomField24 = base.Columns["CustomField24"];
            columnCustomField25 = base.Columns["CustomField25"];
            columnCustomField26 = base.Columns["CustomField26"];
            columnCustomField27 = base.Columns["CustomField27"];
            columnCustomField28 = base.Columns["CustomField28"];
            columnCustomField29 = base.Columns["CustomField29"];
            columnCustomField30 = base.Columns["CustomField30"];
            columnCustomField31 = base.Columns["CustomField31"];
            columnCustomField32 = base.Columns["CustomField32"];
            columnCustomField33 = base.Columns["CustomField33"];
            columnCustomField34 = base.Columns["CustomField34"];
            columnCustomField35 = base.Columns["CustomField35"];
            columnCustomField36 = base.Columns["CustomField36"];
            columnCustomField37 = base.Columns["CustomField37"];
            columnCustomField38 = base.Columns["CustomField38"];
            columnCustomField39 = base.Columns["CustomField39"];
            columnCustomField40 = base.Columns["CustomField40"];
            columnCustomField41 = base.Columns["CustomField41"];
            columnCustomField42 = base.Columns["CustomField42"];
            columnCustomField43 = base.Columns["CustomField43"];
            columnCustomField44 = base.Columns["CustomField44"];
            columnCustomField45 = base.Columns["CustomField45"];
            columnCustomField46 = base.Columns["CustomField46"];
            columnCustomField47 = base.Columns["CustomField47"];
            columnCustomField48 = base.Columns["CustomField48"];
            columnCustomField49 = base.Columns["CustomField49"];
            columnCustomField50 = base.Columns["CustomField50"];
            columnCustomField51 = base.Columns["CustomField51"];
            columnCustomField52 = base.Columns["CustomField52"];
            columnCustomField53 = base.Columns["CustomField53"];
            columnCustomField54 = base.Columns["CustomField54"];
            columnCustomField55 = base.Columns["CustomField55"];
            columnCustomField56 = base.Columns["CustomField56"];
            columnCustomField57 = base.Columns["CustomField57"];
            columnCustomField58 = base.Columns["CustomField58"];
            columnCustomField59 = base.Columns["CustomField59"];
            columnCustomField60 = base.Columns["CustomField60"];
            // InternallyAltered is one of two bool columns; the other is Enabled. Neither has a
            // default, so both start as DBNull.
            columnInternallyAltered = base.Columns["InternallyAltered"];
            columnService = base.Columns["Service"];
            columnMeterForm = base.Columns["MeterForm"];
            // OverallKt is the last column added in InitClass, at ordinal 106 out of 107.
            columnOverallKt = base.Columns["OverallKt"];
        }
        
        /// <summary>
        /// Builds the schema from scratch. It creates each column and adds it to Columns, which
        /// fixes its ordinal position, then adds the primary key constraint, then sets null, length
        /// and default rules. Running it on a table that already holds these columns would fail,
        /// because the names would be duplicated in the collection. It shares the column fields
        /// with InitVars, and both leave the fields pointing at the same columns.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private void InitClass()
        {
            // Every column uses MappingType.Element, so XML written from the table puts each value
            // in its own child element. The order of the Add calls sets ordinals, so SiteID is at
            // index 0 of ItemArray.
            columnSiteID = new global::System.Data.DataColumn("SiteID", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnSiteID);
            // The key column is a long at ordinal 1. It has no AutoIncrement and no default, so
            // callers must give it a value before adding a row.
            columnSiteDescription_Key = new global::System.Data.DataColumn("SiteDescription_Key", typeof(long), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnSiteDescription_Key);
            columnLocator = new global::System.Data.DataColumn("Locator", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnLocator);
            // TestDate, LastModified and NextTest are the three DateTime columns. None of them has
            // a default.
            columnTestDate = new global::System.Data.DataColumn("TestDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnTestDate);
            // PercentRegistration and PrimaryVoltage are single precision (float). Values read
            // back less precisely than from the double columns: 0.1 stored here widens to about
            // 0.100000001490116 as a double.
            columnPercentRegistration = new global::System.Data.DataColumn("PercentRegistration", typeof(float), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnPercentRegistration);
            columnCustomer = new global::System.Data.DataColumn("Customer", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomer);
            columnAccountNumber = new global::System.Data.DataColumn("AccountNumber", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnAccountNumber);
            columnAddress1 = new global::System.Data.DataColumn("Address1", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnAddress1);
            columnAddress2 = new global::System.Data.DataColumn("Address2", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnAddress2);
            columnCity = new global::System.Data.DataColumn("City", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCity);
            columnState = new global::System.Data.DataColumn("State", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnState);
            columnZip = new global::System.Data.DataColumn("Zip", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnZip);
            // PrimaryVoltage is the second float column.
            columnPrimaryVoltage = new global::System.Data.DataColumn("PrimaryVoltage", typeof(float), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnPrimaryVoltage);
            // BillingMultiplier, Kt and OverallKt use double.
            columnBillingMultiplier = new global::System.Data.DataColumn("BillingMultiplier", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnBillingMultiplier);
            // The six CT and PT key columns are long. Their DefaultValue of 0 is set further down,
            // after the constraint.
            columnCT_A_Key = new global::System.Data.DataColumn("CT_A_Key", typeof(long), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCT_A_Key);
            columnCT_B_Key = new global::System.Data.DataColumn("CT_B_Key", typeof(long), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCT_B_Key);
            columnCT_C_Key = new global::System.Data.DataColumn("CT_C_Key", typeof(long), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCT_C_Key);
            // The serial number strings for CT and PT are limited to 16 characters each, further
            // down.
            columnCT_A_SN = new global::System.Data.DataColumn("CT_A_SN", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCT_A_SN);
            columnCT_B_SN = new global::System.Data.DataColumn("CT_B_SN", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCT_B_SN);
            columnCT_C_SN = new global::System.Data.DataColumn("CT_C_SN", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCT_C_SN);
            columnPT_A_Key = new global::System.Data.DataColumn("PT_A_Key", typeof(long), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnPT_A_Key);
            columnPT_B_Key = new global::System.Data.DataColumn("PT_B_Key", typeof(long), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnPT_B_Key);
            columnPT_C_Key = new global::System.Data.DataColumn("PT_C_Key", typeof(long), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnPT_C_Key);
            columnPT_A_SN = new global::System.Data.DataColumn("PT_A_SN", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnPT_A_SN);
            columnPT_B_SN = new global::System.Data.DataColumn("PT_B_SN", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnPT_B_SN);
            columnPT_C_SN = new global::System.Data.DataColumn("PT_C_SN", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnPT_C_SN);
            // Meter_Key at ordinal 26 and AMR_Key at ordinal 28 are long key columns that also get
            // a default of 0 further down.
            columnMeter_Key = new global::System.Data.DataColumn("Meter_Key", typeof(long), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnMeter_Key);
            columnMeterSN = new global::System.Data.DataColumn("MeterSN", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnMeterSN);
            columnAMR_Key = new global::System.Data.DataColumn("AMR_Key", typeof(long), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnAMR_Key);
            columnAMR_SN = new global::System.Data.DataColumn("AMR_SN", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnAMR_SN);
            // Enabled is a bool column with no default, so a new row reads DBNull here until it is
            // set.
            columnEnabled = new global::System.Data.DataColumn("Enabled", typeof(bool), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnEnabled);
            columnLastModified = new global::System.Data.DataColumn("LastModified", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnLastModified);
            columnMeterNumber = new global::System.Data.DataColumn("MeterNumber", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnMeterNumber);
            columnCountry = new global::System.Data.DataColumn("Country", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCountry);
            // NextTest is at ordinal 34.
            columnNextTest = new global::System.Data.DataColumn("NextTest", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnNextTest);
            columnSubstation = new global::System.Data.DataColumn("Substation", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnSubstation);
            columnCommunicationID = new global::System.Data.DataColumn("CommunicationID", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCommunicationID);
            // CustomField1 and CustomField2 are added here at ordinals 37 and 38, before
            // TestSetup_Key at 39. CustomField3 only appears at ordinal 45, so the custom field
            // numbers do not match consecutive ordinals. Code that fills rows by position, for
            // example through ItemArray or an object array, must follow this order and not the
            // numbering.
            columnCustomField1 = new global::System.Data.DataColumn("CustomField1", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField1);
            columnCustomField2 = new global::System.Data.DataColumn("CustomField2", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField2);
            // TestSetup_Key is a long with no default. Unlike the CT, PT, Meter and AMR keys, it
            // starts as DBNull in new rows.
            columnTestSetup_Key = new global::System.Data.DataColumn("TestSetup_Key", typeof(long), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnTestSetup_Key);
            columnServiceTypeFileName = new global::System.Data.DataColumn("ServiceTypeFileName", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnServiceTypeFileName);
            // Kt is at ordinal 41.
            columnKt = new global::System.Data.DataColumn("Kt", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnKt);
            // MeterNetworkAddress is at ordinal 42. It is the only string column given a default
            // value, which is set further down.
            columnMeterNetworkAddress = new global::System.Data.DataColumn("MeterNetworkAddress", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnMeterNetworkAddress);
            // Instructions, at ordinal 43, gets the largest limit in the table: 4000 characters.
            columnInstructions = new global::System.Data.DataColumn("Instructions", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnInstructions);
            // Telephone, at ordinal 44, is one of only three columns that disallow DBNull. It has
            // no default, so it must be set on every row.
            columnTelephone = new global::System.Data.DataColumn("Telephone", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnTelephone);
            // From CustomField3 at ordinal 45, the custom fields run in unbroken order:
            // CustomFieldN sits at ordinal N + 42, so CustomField60 is at 102.
            columnCustomField3 = new global::System.Data.DataColumn("CustomField3", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField3);
            columnCustomField4 = new global::System.Data.DataColumn("CustomField4", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField4);
            columnCustomField5 = new global::System.Data.DataColumn("CustomField5", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField5);
            columnCustomField6 = new global::System.Data.DataColumn("CustomField6", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField6);
            columnCustomField7 = new global::System.Data.DataColumn("CustomField7", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField7);
            columnCustomField8 = new global::System.Data.DataColumn("CustomField8", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField8);
            columnCustomField9 = new global::System.Data.DataColumn("CustomField9", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField9);
            columnCustomField10 = new global::System.Data.DataColumn("CustomField10", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField10);
            columnCustomField11 = new global::System.Data.DataColumn("CustomField11", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField11);
            columnCustomField12 = new global::System.Data.DataColumn("CustomField12", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField12);
            columnCustomField13 = new global::System.Data.DataColumn("CustomField13", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField13);
            columnCustomField14 = new global::System.Data.DataColumn("CustomField14", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField14);
            columnCustomField15 = new global::System.Data.DataColumn("CustomField15", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField15);
            columnCustomField16 = new global::System.Data.DataColumn("CustomField16", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField16);
            columnCustomField17 = new global::System.Data.DataColumn("CustomField17", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField17);
            columnCustomField18 = new global::System.Data.DataColumn("CustomField18", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField18);
            columnCustomField19 = new global::System.Data.DataColumn("CustomField19", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField19);
            columnCustomField20 = new global::System.Data.DataColumn("CustomField20", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField20);
            columnCustomField21 = new global::System.Data.DataColumn("CustomField21", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField21);
            columnCustomField22 = new global::System.Data.DataColumn("CustomField22", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField22);
            columnCustomField23 = new global::System.Data.DataColumn("CustomField23", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField23);
            columnCustomField24 = new global::System.Data.DataColumn("CustomField24", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField24);
            columnCustomField25 = new global::System.Data.DataColumn("CustomField25", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField25);
            columnCustomField26 = new global::System.Data.DataColumn("CustomField26", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField26);
            columnCustomField27 = new global::System.Data.DataColumn("CustomField27", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField27);
            columnCustomField28 = new global::System.Data.DataColumn("CustomField28", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField28);
            columnCustomField29 = new global::System.Data.DataColumn("CustomField29", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField29);
            columnCustomField30 = new global::System.Data.DataColumn("CustomField30", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField30);
            columnCustomField31 = new global::System.Data.DataColumn("CustomField31", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField31);
            columnCustomField32 = new global::System.Data.DataColumn("CustomField32", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField32);
            columnCustomField33 = new global::System.Data.DataColumn("CustomField33", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField33);
            columnCustomField34 = new global::System.Data.DataColumn("CustomField34", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField34);
            columnCustomField35 = new global::System.Data.DataColumn("CustomField35", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField35);
            columnCustomField36 = new global::System.Data.DataColumn("CustomField36", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField36);
            columnCustomField37 = new global::System.Data.DataColumn("CustomField37", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField37);
            columnCustomField38 = new global::System.Data.DataColumn("CustomField38", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField38);
            columnCustomField39 = new global::System.Data.DataColumn("CustomField39", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField39);
            columnCustomField40 = new global::System.Data.DataColumn("CustomField40", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField40);
            columnCustomField41 = new global::System.Data.DataColumn("CustomField41", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField41);
            columnCustomField42 = new global::System.Data.DataColumn("CustomField42", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField42);
            columnCustomField43 = new global::System.Data.DataColumn("CustomField43", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField43);
            columnCustomField44 = new global::System.Data.DataColumn("CustomField44", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField44);
            columnCustomField45 = new global::System.Data.DataColumn("CustomField45", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField45);
            columnCustomField46 = new global::System.Data.DataColumn("CustomField46", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField46);
            columnCustomField47 = new global::System.Data.DataColumn("CustomField47", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField47);
            columnCustomField48 = new global::System.Data.DataColumn("CustomField48", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField48);
            columnCustomField49 = new global::System.Data.DataColumn("CustomField49", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField49);
            columnCustomField50 = new global::System.Data.DataColumn("CustomField50", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField50);
            columnCustomField51 = new global::System.Data.DataColumn("CustomField51", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField51);
            columnCustomField52 = new global::System.Data.DataColumn("CustomField52", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField52);
            columnCustomField53 = new global::System.Data.DataColumn("CustomField53", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField53);
            columnCustomField54 = new global::System.Data.DataColumn("CustomField54", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField54);
            columnCustomField55 = new global::System.Data.DataColumn("CustomField55", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField55);
            columnCustomField56 = new global::System.Data.DataColumn("CustomField56", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField56);
            columnCustomField57 = new global::System.Data.DataColumn("CustomField57", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField57);
            columnCustomField58 = new global::System.Data.DataColumn("CustomField58", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField58);
            columnCustomField59 = new global::System.Data.DataColumn("CustomField59", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField59);
            // CustomField60 is the last custom field, at ordinal 102.
            columnCustomField60 = new global::System.Data.DataColumn("CustomField60", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnCustomField60);
            // InternallyAltered, Service, MeterForm and OverallKt take the final ordinals, 103 to
            // 106.
            columnInternallyAltered = new global::System.Data.DataColumn("InternallyAltered", typeof(bool), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnInternallyAltered);
            columnService = new global::System.Data.DataColumn("Service", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnService);
            columnMeterForm = new global::System.Data.DataColumn("MeterForm", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnMeterForm);
            // OverallKt is the 107th column added, at ordinal 106.
            columnOverallKt = new global::System.Data.DataColumn("OverallKt", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(columnOverallKt);
            // Added only after every column is in Columns, because a constraint on this table must
            // refer to columns that already belong to it. Passing true makes SiteDescription_Key
            // the table's primary key. Rows.Find can then look a row up by that key, and adding a
            // second row with a key already present, such as two rows with key 5, throws a
            // ConstraintException.
            this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            columnSiteDescription_Key}, true));
            // SiteID must hold a value: adding a row while it is still DBNull throws. Its limit of
            // 32 means a 33-character string is rejected when assigned, while 32 characters is
            // accepted.
            columnSiteID.AllowDBNull = false;
            columnSiteID.MaxLength = 32;
            // The primary key also rejects nulls. Together with the constraint above, every added
            // row needs a distinct, non-null long here.
            columnSiteDescription_Key.AllowDBNull = false;
            // Restates the uniqueness already imposed by Constraint1 on this single column.
            columnSiteDescription_Key.Unique = true;
            // MaxLength applies to these string columns as a limit on character count. Assigning a
            // longer string throws an ArgumentException instead of truncating it; for example, an
            // 11-character Zip is refused.
            columnLocator.MaxLength = 64;
            columnCustomer.MaxLength = 50;
            columnAccountNumber.MaxLength = 20;
            columnAddress1.MaxLength = 50;
            columnAddress2.MaxLength = 50;
            columnCity.MaxLength = 32;
            // State allows 15 characters and Zip allows 10, the tightest of the address fields.
            columnState.MaxLength = 15;
            columnZip.MaxLength = 10;
            // With DefaultValue set to 0, a row created by NewSiteDescriptionRow and added without
            // touching CT_A_Key stores 0, not DBNull. The same applies to the other CT and PT
            // keys, Meter_Key and AMR_Key below.
            columnCT_A_Key.DefaultValue = ((long)(0));
            columnCT_B_Key.DefaultValue = ((long)(0));
            columnCT_C_Key.DefaultValue = ((long)(0));
            // The CT serial number columns are limited to 16 characters, as are the PT ones below.
            columnCT_A_SN.MaxLength = 16;
            columnCT_B_SN.MaxLength = 16;
            columnCT_C_SN.MaxLength = 16;
            // The PT keys get the same 0 default as the CT keys above.
            columnPT_A_Key.DefaultValue = ((long)(0));
            columnPT_B_Key.DefaultValue = ((long)(0));
            columnPT_C_Key.DefaultValue = ((long)(0));
            columnPT_A_SN.MaxLength = 16;
            columnPT_B_SN.MaxLength = 16;
            columnPT_C_SN.MaxLength = 16;
            // Meter_Key defaults to 0 like the CT and PT keys. MeterSN, however, allows 50
            // characters, not the 16 used by the other serial number columns.
            columnMeter_Key.DefaultValue = ((long)(0));
            columnMeterSN.MaxLength = 50;
            // AMR_Key defaults to 0, and AMR_SN is limited to 16 characters.
            columnAMR_Key.DefaultValue = ((long)(0));
            columnAMR_SN.MaxLength = 16;
            // MeterNumber and CommunicationID both allow 20 characters; Country allows 36 and
            // Substation 32.
            columnMeterNumber.MaxLength = 20;
            columnCountry.MaxLength = 36;
            columnSubstation.MaxLength = 32;
            columnCommunicationID.MaxLength = 20;
            // CustomField1 and CustomField2 get the same 30-character limit as the later custom
            // fields, even though they sit apart from them in column order.
            columnCustomField1.MaxLength = 30;
            columnCustomField2.MaxLength = 30;
            // ServiceTypeFileName is limited to 32 characters.
            columnServiceTypeFileName.MaxLength = 32;
            columnMeterNetworkAddress.DefaultValue = "0.0.0.0";
            columnMeterNetworkAddress.MaxLength = 256;
            // Instructions may hold up to 4000 characters.
            columnInstructions.MaxLength = 4000;
            // Telephone has no default, so a row added without an assigned Telephone throws for a
            // null value. Callers must set it, as they must set SiteID and SiteDescription_Key.
            columnTelephone.AllowDBNull = false;
            columnTelephone.MaxLength = 50;
            // CustomField3 to CustomField60 all get the same 30-character limit.
            columnCustomField3.MaxLength = 30;
            columnCustomField4.MaxLength = 30;
            columnCustomField5.MaxLength = 30;
            columnCustomField6.MaxLength = 30;
            columnCustomField7.MaxLength = 30;
            columnCustomField8.MaxLength = 30;
            columnCustomField9.MaxLength = 30;
            columnCustomField10.MaxLength = 30;
            columnCustomField11.MaxLength = 30;
            columnCustomField12.MaxLength = 30;
            columnCustomField13.MaxLength = 30;
            columnCustomField14.MaxLength = 30;
            columnCustomField15.MaxLength = 30;
            columnCustomField16.MaxLength = 30;
            columnCustomField17.MaxLength = 30;
            columnCustomField18.MaxLength = 30;
            columnCustomField19.MaxLength = 30;
            columnCustomField20.MaxLength = 30;
            columnCustomField21.MaxLength = 30;
            columnCustomField22.MaxLength = 30;
            columnCustomField23.MaxLength = 30;
            columnCustomField24.MaxLength = 30;
            columnCustomField25.MaxLength = 30;
            columnCustomField26.MaxLength = 30;
            columnCustomField27.MaxLength = 30;
            columnCustomField28.MaxLength = 30;
            columnCustomField29.MaxLength = 30;
            columnCustomField30.MaxLength = 30;
            columnCustomField31.MaxLength = 30;
            columnCustomField32.MaxLength = 30;
            columnCustomField33.MaxLength = 30;
            columnCustomField34.MaxLength = 30;
            columnCustomField35.MaxLength = 30;
            columnCustomField36.MaxLength = 30;
            columnCustomField37.MaxLength = 30;
            columnCustomField38.MaxLength = 30;
            columnCustomField39.MaxLength = 30;
            columnCustomField40.MaxLength = 30;
            columnCustomField41.MaxLength = 30;
            columnCustomField42.MaxLength = 30;
            columnCustomField43.MaxLength = 30;
            columnCustomField44.MaxLength = 30;
            columnCustomField45.MaxLength = 30;
            columnCustomField46.MaxLength = 30;
            columnCustomField47.MaxLength = 30;
            columnCustomField48.MaxLength = 30;
            columnCustomField49.MaxLength = 30;
            columnCustomField50.MaxLength = 30;
            columnCustomField51.MaxLength = 30;
            columnCustomField52.MaxLength = 30;
            columnCustomField53.MaxLength = 30;
            columnCustomField54.MaxLength = 30;
            columnCustomField55.MaxLength = 30;
            columnCustomField56.MaxLength = 30;
            columnCustomField57.MaxLength = 30;
            columnCustomField58.MaxLength = 30;
            columnCustomField59.MaxLength = 30;
            columnCustomField60.MaxLength = 30;
            // Service is limited to 30 characters.
            columnService.MaxLength = 30;
            // MeterForm has the tightest limit in the table, 6 characters. For example, a
            // 7-character string is refused when assigned.
            columnMeterForm.MaxLength = 6;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public SiteDescriptionRow NewSiteDescriptionRow()
        {
            // The cast cannot fail, because NewRow builds its row through the NewRowFromBuilder
            // override below, which only ever returns a SiteDescriptionRow.
            return ((SiteDescriptionRow)(this.NewRow()));
        }
        
        /// <summary>
        /// Hook called by the base table whenever it creates a row. It makes every row of this
        /// table, including rows made by NewRow or during loading, a SiteDescriptionRow bound to
        /// the builder the table supplies.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder)
        {
            // The builder ties the new row to this table's columns, so the row's typed members can
            // read the column fields set by InitClass or InitVars.
            return new SiteDescriptionRow(builder);
        }
        
        /// <summary>
        /// Tells the base table which row class this table uses. The base class relies on it when
        /// it needs the row type, for example to build typed row arrays.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected override global::System.Type GetRowType()
        {
            // Must agree with the type returned by NewRowFromBuilder, or arrays of rows of this
            // type could not hold the rows the table creates.
            return typeof(SiteDescriptionRow);
        }
    }
}
#pragma warning restore 1591
