/*
 * Moves master test records between a SQL Server database and XML files. Export runs one
 * multi-result script per record, names the sixteen returned tables, merges them into one DataSet
 * and writes it with its schema. Import reads such a file, loads every base table of the target
 * database through SQLManagementPorvider, merges the file in, drops rows whose Id repeats, and
 * writes the pending changes back. Calls without a connection string use one built from the MsSql
 * connection settings.
 */
using System.Data;
using System.Data.SqlClient;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.MsSql.Properties;

namespace ObveDex.Data.MsSql.Management
{
    public class MasterTestRecordIOService
    {
        public const string MASTER_TEST_RECORD_SQL_SCRIPT =
                    """

                    DECLARE @MasterTestRecordID BIGINT;
                    DECLARE @SiteID BIGINT;
                    DECLARE @SiteVersionID BIGINT;
                    DECLARE @MeterID BIGINT;

                    DECLARE @CT_A_ID BIGINT;
                    DECLARE @CT_B_ID BIGINT;
                    DECLARE @CT_C_ID BIGINT;

                    DECLARE @PT_A_ID BIGINT;
                    DECLARE @PT_B_ID BIGINT;
                    DECLARE @PT_C_ID BIGINT;

                    SET @MasterTestRecordID = @MasterTestRecordIDParam

                    SELECT @SiteVersionID = SiteVersionId
                    FROM MasterTestRecords
                    WHERE Id = @MasterTestRecordID

                    -- GET Meter ID
                    SELECT @MeterID = ComponentId
                    FROM MeterVersions
                    WHERE Id = (SELECT Meter_AssetId FROM SiteDescriptions WHERE Id = @SiteVersionID)

                    -- GET CT_A_ID
                    SELECT @CT_A_ID = ComponentId
                    FROM CurrentTransformerVersions
                    WHERE Id = (SELECT CurrentTransformers_Phase1_AssetId FROM SiteDescriptions WHERE Id = @SiteVersionID)

                    -- GET CT_B_ID
                    SELECT @CT_B_ID = ComponentId
                    FROM CurrentTransformerVersions
                    WHERE Id = (SELECT CurrentTransformers_Phase2_AssetId FROM SiteDescriptions WHERE Id = @SiteVersionID)

                    -- GET CT_C_ID
                    SELECT @CT_C_ID = ComponentId
                    FROM CurrentTransformerVersions
                    WHERE Id = (SELECT CurrentTransformers_Phase3_AssetId FROM SiteDescriptions WHERE Id = @SiteVersionID)

                    -- GET CT_A_ID
                    SELECT @PT_A_ID = ComponentId
                    FROM PotentialTransformerVersions
                    WHERE Id = (SELECT PotentialTransformers_Phase1_AssetId FROM SiteDescriptions WHERE Id = @SiteVersionID)

                    -- GET CT_B_ID
                    SELECT @PT_B_ID = ComponentId
                    FROM PotentialTransformerVersions
                    WHERE Id = (SELECT PotentialTransformers_Phase2_AssetId FROM SiteDescriptions WHERE Id = @SiteVersionID)

                    -- GET CT_C_ID
                    SELECT @PT_C_ID = ComponentId
                    FROM PotentialTransformerVersions
                    WHERE Id = (SELECT PotentialTransformers_Phase3_AssetId FROM SiteDescriptions WHERE Id = @SiteVersionID)

                    -- Get the Site and SiteDescription...
                    SELECT @SiteID = MasterTestRecords.SiteId
                    FROM MasterTestRecords
                    WHERE Id = @MasterTestRecordID

                    -- Get the MeterVersionIDs that we need!
                    CREATE TABLE #Temp_MeterVersionID (Id BIGINT)
                    INSERT INTO #Temp_MeterVersionID (Id)
                    SELECT Meter_AssetId
                    FROM SiteDescriptions
                    WHERE SiteId = @SiteID AND Meter_AssetId IS NOT NULL

                    -- Create the needed meter versions...
                    SELECT *
                    INTO #Needed_MeterVersions
                    FROM MeterVersions
                    WHERE Id IN(SELECT Id FROM #Temp_MeterVersionID)

                    -- DO FINAL SELECTIONS!

                    -- MASTER TEST RECORD
                    SELECT * FROM MasterTestRecords AS MasterTestRecords WHERE Id = @MasterTestRecordID

                    -- TEST DATA
                    SELECT * FROM PhantomLoadTestGroup AS PhantomLoadTestGroup WHERE MasterTestRecordId = @MasterTestRecordID
                    SELECT * FROM MeterTests AS MeterTests WHERE MasterTestRecordID = @MasterTestRecordID
                    SELECT * FROM CtRatioTests AS CtRatioTests WHERE MasterTestRecordId = @MasterTestRecordID
                    SELECT * FROM CtRatioTestDetail AS CtRatioTestDetail WHERE CtRatioTestMasterId IN(SELECT Id FROM CtRatioTests WHERE MasterTestRecordId = @MasterTestRecordID)
                    SELECT * FROM PtRatioTests AS PtRatioTests WHERE MasterTestRecordId = @MasterTestRecordID
                    SELECT * FROM PtRatioTestDetail AS PtRatioTestDetail WHERE PtRatioTestMasterId IN(SELECT Id FROM PtRatioTests WHERE MasterTestRecordId = @MasterTestRecordID)

                    -- SITE / Site Versions
                    SELECT * FROM Sites AS Sites WHERE Id = @SiteID
                    SELECT * FROM SiteDescriptions AS SiteDescriptions WHERE SiteId = @SiteID

                    -- METER / Meter Version
                    SELECT * FROM Meters AS Meters
                    WHERE Id IN(SELECT ComponentId FROM #Needed_MeterVersions)

                    SELECT * FROM #Needed_MeterVersions AS MeterVersions

                    -- CURRENT TRANSFORMAERS
                    SELECT * FROM CurrentTransformers AS CurrentTransformers
                    WHERE Id = @CT_A_ID OR Id = @CT_B_ID OR Id = @CT_C_ID
                    SELECT * FROM CurrentTransformerVersions AS CurrentTransformerVersions
                    WHERE ComponentId = @CT_A_ID OR ComponentId = @CT_B_ID OR ComponentId = @CT_C_ID

                    -- POTENTIAL TRANSFORMAERS
                    SELECT * FROM PotentialTransformers AS PotentialTransformers
                    WHERE Id = @PT_A_ID OR Id = @PT_B_ID OR Id = @PT_C_ID
                    SELECT * FROM PotentialTransformerVersions AS PotentialTransformerVersions
                    WHERE ComponentId = @PT_A_ID OR ComponentId = @PT_B_ID OR ComponentId = @PT_C_ID



                    -- Just grab all the Manufacturers
                    SELECT * FROM ComponentManufacturers AS ComponentManufacturers

                    -- Cleanup
                    DROP TABLE #Needed_MeterVersions
                    DROP TABLE #Temp_MeterVersionID
                    """;

        /// <summary>
        /// Shared by import and export; every call in this class passes its connection string
        /// explicitly, so the provider's own ConnectionString is only its fallback.
        /// </summary>
        public SQLManagementPorvider ManagementProvider { get; set; }
        public MasterTestRecordIOService()
        {
            ManagementProvider = new SQLManagementPorvider(GetConnectionString());
        }

        /// <summary>
        /// The order matters: the file is read with its schema so column types are rebuilt, then
        /// the whole target database is loaded, the file is merged in with preserveChanges true,
        /// repeated Ids are removed, and only then is the database written.
        /// </summary>
        public void ImportDataSet(string fileLocation, string connectionString)
        {
            DataSet importedDataSet = new DataSet();
            importedDataSet.ReadXml(fileLocation, XmlReadMode.ReadSchema);

            // Retrieve the existing data
            var existingDataSet = ManagementProvider.GetDatabaseDataset(connectionString);

            try
            {
                // The filled tables carry no primary key, so the merge cannot match rows by key
                // and appends the file's rows; an Id already in the database then appears twice
                // until CleanDuplicates removes the later copy.
                existingDataSet.Merge(importedDataSet, true);
                CleanDuplicates(existingDataSet);
            }
            catch (DataException ex)
            {
                // A merge error is logged and passed on, so the database is not updated with a
                // partly merged set.
                Console.WriteLine("Error during merge: " + ex.Message);
                throw;
            }

            // Update the database with the merged data
            ManagementProvider.UpdateDatabase(connectionString, existingDataSet);
        }
        /// <summary>
        /// Uses the connection string built from the stored settings.
        /// </summary>
        public void ImportDataSet(string fileLocation) => ImportDataSet(fileLocation, GetConnectionString());

        /// <summary>
        /// Task.Run moves the blocking import onto a thread-pool thread; a merge or database error
        /// surfaces when the task is awaited.
        /// </summary>
        public async Task ImportDataSetAsync(string fileLocation) => await Task.Run(() => ImportDataSet(fileLocation));

        public async Task ImportDataSetAsync(string fileLocation, string connectionString) => await Task.Run(() => ImportDataSet(fileLocation, connectionString));

        /// <summary>
        /// Each record's data is fetched by its Id and merged in turn. Without primary keys, shared
        /// rows are appended once per record: two records on the same site put that Sites row in
        /// the file twice, and the full ComponentManufacturers table appears once per record; the
        /// Id cleanup on import keeps one of each. An empty records sequence writes a file holding
        /// no tables, and an existing file is overwritten.
        /// </summary>
        public FileInfo ExportTestRecord(string connectionString, IEnumerable<MasterTestRecord> records, string filePath)
        {
            // This will contain our records we need to export...
            DataSet dataSet = new DataSet();

            // Loop through the records and merge the data into our traning DataSet
            foreach (var record in records)
                dataSet.Merge(GetMasterTestRecordData(connectionString, record.Id), true);

            //Export the DataSet as XML
            dataSet.WriteXml(filePath, XmlWriteMode.WriteSchema);

            return new FileInfo(filePath);

        }
        public FileInfo ExportTestRecord(IEnumerable<MasterTestRecord> records, string filePath) => ExportTestRecord(GetConnectionString(), records, filePath);

        public async Task<FileInfo> ExportTestRecordsAsync(string connectionString, IEnumerable<MasterTestRecord> records, string filePath) => await Task.Run(() => ExportTestRecord(connectionString, records, filePath));

        public async Task<FileInfo> ExportTestRecordsAsync(IEnumerable<MasterTestRecord> records, string filePath) => await Task.Run(() => ExportTestRecord(GetConnectionString(), records, filePath));

        /// <summary>
        /// Runs the script with the record's Id as a bigint parameter. SqlDataAdapter names result
        /// sets Table, Table1 and so on, so each is renamed to its source table; import writes each
        /// table back with SELECT * FROM that name, and matching names let merges across records
        /// combine tables. The indexes follow the SELECT order of the script, so adding or moving a
        /// SELECT there needs the same change here.
        /// </summary>
        private DataSet GetMasterTestRecordData(string connectionString, long masterTestRecordId)
        {
            List<SqlParameter> param_list = new() {
                new SqlParameter("@MasterTestRecordIDParam", SqlDbType.BigInt) { Value = masterTestRecordId}
            };

            var dataSet = ManagementProvider.RunQuery(connectionString, MASTER_TEST_RECORD_SQL_SCRIPT, param_list);
            dataSet.Tables[0].TableName = "MasterTestRecords";
            dataSet.Tables[1].TableName = "PhantomLoadTestGroup";
            dataSet.Tables[2].TableName = "MeterTests";
            dataSet.Tables[3].TableName = "CtRatioTests";
            dataSet.Tables[4].TableName = "CtRatioTestDetail";
            dataSet.Tables[5].TableName = "PtRatioTests";
            dataSet.Tables[6].TableName = "PtRatioTestDetail";

            dataSet.Tables[7].TableName = "Sites";
            dataSet.Tables[8].TableName = "SiteDescriptions";
            dataSet.Tables[9].TableName = "Meters";
            // Index 10 comes from the temp table #Needed_MeterVersions and takes the name of the
            // real table it copies.
            dataSet.Tables[10].TableName = "MeterVersions";

            dataSet.Tables[11].TableName = "CurrentTransformers";
            dataSet.Tables[12].TableName = "CurrentTransformerVersions";

            dataSet.Tables[13].TableName = "PotentialTransformers";
            dataSet.Tables[14].TableName = "PotentialTransformerVersions";

            dataSet.Tables[15].TableName = "ComponentManufacturers";

            return dataSet;

        }
        // Prevent the inclusion of duplicate data for migrations
        // Just makes misisng out data that exists but is within the form of duplicate lines
        private void CleanDuplicates(DataSet toClean)
        {
            // Every table is walked; one without an Id column is left untouched whatever it holds.
            for (int i = 0; i < toClean.Tables.Count; i++)
            {
                // Seen Ids are kept per table, so the same Id in two different tables is not a
                // duplicate.
                List<object> ids = new();
                // Rows are collected and removed after the scan, because removing inside the index
                // loop would shift later rows down and skip one.
                List<DataRow> rows_to_remove = new();
                DataTable table = toClean.Tables[i];

                // Continue if the table has an ID
                // Speciality tables may not have an ID
                if (table.Columns.Contains("Id"))
                {
                    // Go through all the rows and prepare for cleanup...
                    for (int j = 0; j < table.Rows.Count; j++)
                    {
                        var row = table.Rows[j];
                        // Ids are compared by value, so the bigint ids and the uniqueidentifier
                        // ids of the harmonic and waveform files are both found.
                        object id = row["Id"];

                        // The first row with an Id is kept and later ones go, so a row loaded from
                        // the database before the merge wins over a file row with the same Id.
                        // Example: Ids 5, 7, 5 keep rows one and two and drop row three. DBNull
                        // Ids compare equal too, so a second null-Id row is also removed.
                        if (!ids.Contains(id))
                            ids.Add(id);
                        else
                            rows_to_remove.Add(row);
                    }

                    // Rows.Remove takes the row out of the table rather than marking it Deleted,
                    // so the adapter sends no DELETE for it later.
                    foreach (var row in rows_to_remove)
                        table.Rows.Remove(row);
                }
            }
        }
        /// <summary>
        /// The schema is written inline so ImportDataSet, which reads with ReadSchema, can rebuild
        /// tables and column types from the file alone.
        /// </summary>
        public void ExportDataSet(DataSet toExport, string fileLocation)
        {
            toExport.WriteXml(fileLocation, XmlWriteMode.WriteSchema);
        }

        /// <summary>
        /// Builds a Windows-authentication connection string from the stored data source and
        /// present database name.
        /// </summary>
        private string GetConnectionString()
        {
            var csBuilder = new SqlConnectionStringBuilder();
            csBuilder.DataSource = MsSqlConnectionSettings.Default.DataSource;
            csBuilder.InitialCatalog = MsSqlConnectionSettings.Default.PresentDatabaseName;
            csBuilder.IntegratedSecurity = true;
            return csBuilder.ConnectionString;
        }

        private static List<String> StaticTableNames = new() { "__EFMigrationsHistory", "CurrentTransformerAccuracyClasses", "CurrentTransformerBurdenClasses", "PotentialTransformerAccuracyClasses",
        "PotentialTransformerBurdenClasses", "ServiceDescription", "ServiceDescriptionServiceType", "ServiceType", "MeterForms", "MeterAccuracyClasses"};
    }
}
