/*
 * Copies rows table by table from a source SQL Server database into a destination database. Each
 * copy loads both whole tables into DataTables and uses the row comparer's Except to find source
 * rows absent from the destination. It then bulk-inserts those rows with their identity values
 * kept. The update variants then reload both tables, write source values onto matching destination
 * rows, and save them through a SqlDataAdapter with generated commands. The static connection
 * strings and table name are shared by every call: each entry point overwrites them, and the
 * one-argument loader reads the table name from them. BeginTransaction and Commit fill and discard
 * static snapshots of every table.
 */
using System.Data;
using System.Data.SqlClient;


namespace ObveDex.Data.EfCore.Merge;

public class TordeniaBulkCopy : IDatabaseMerger
{
    /// <summary>
    /// Filled by BeginTransaction with one DataTable per table in each database, and set back to
    /// null by ClearSnapshots.
    /// </summary>
    public static List<DataTable>? DestSnapShot { get; set; }
    public static List<DataTable>? SourceSnapShot { get; set; }

    /// <summary>
    /// True from BeginTransaction until ClearSnapshots nulls both lists.
    /// </summary>
    public static bool InTransaction => DestSnapShot != null && SourceSnapShot != null;

    /// <summary>
    /// These values apply only until an entry point assigns its arguments here. BeginTransaction
    /// reads these fields directly, so it uses whatever strings the most recent call left behind.
    /// </summary>
    private static string destConString = "Data Source=localhost\\SQLEXPRESS;Database=Jalviria;Trusted_Connection=True";
    private static string sourceConString = "Data Source=db-server.example\\SQLEXPRESS,1433;Initial Catalog=Jalviria;Integrated Security=True;Connect Timeout=5";
    /// <summary>
    /// Read by the one-argument GetDataTableFromDatabse, which is why every copy method assigns it
    /// before loading any data.
    /// </summary>
    private static string tableNameString = "MeterTests";

    /// <summary>
    /// Performs a DataRow compare then bulk copiess all changes from the source into database the destination.
    /// </summary>
    /// <param name="sourceConectionString"></param>
    /// <param name="destConectionString"></param>
    /// <param name="tableName"></param>
    /// <param name="compare"></param>

    public static void Copy(string sourceConectionString, string destConectionString, string tableName, IEqualityComparer<DataRow> compare)
    {
        // Assigned first because GetDataTableFromDatabse(string) takes its table name from
        // tableNameString rather than from a parameter.
        destConString = destConectionString;
        sourceConString = sourceConectionString;
        tableNameString = tableName;

        // Both tables are loaded into memory in full with SELECT *.
        var sourceData = GetDataTableFromDatabse(sourceConString);
        var destinationData = GetDataTableFromDatabse(destConString);

        // Rows whose first column value is missing from the destination; with
        // TordeniaDataRowComparer only that column is compared.
        var results = sourceData.AsEnumerable().Except(destinationData.AsEnumerable(), compare);

        // Except is lazy, so the comparison runs here for Any and runs again when CopyToDataTable
        // enumerates it.
        if (!results.Any())
        {
            return;
        }

        // CopyToDataTable builds a new table with the source schema and fills it with the values
        // of the result rows.
        var d = results.Any() ? results.CopyToDataTable<DataRow>() : sourceData.Clone();

        using (var connection = new SqlConnection(destConString))
        {
            connection.Open();
            // KeepIdentity writes the source's identity values instead of letting the destination
            // generate new ones. With no ColumnMappings, columns are matched by ordinal position,
            // so both tables need the same column order.
            using (SqlBulkCopy bulkCopy = new SqlBulkCopy(connection, SqlBulkCopyOptions.KeepIdentity, null))
            {
                bulkCopy.DestinationTableName = tableName;
                bulkCopy.WriteToServer(d);
                bulkCopy.Close();
            }
            connection.Close();
        }

        // This cleanup runs only when every earlier step has succeeded.
        d.Clear();
        sourceData.Clear();
        destinationData.Clear();

        d.Dispose();
        sourceData.Dispose();
        destinationData.Dispose();
    }

    /// <summary>
    /// Performs a Data Table Compare on rows given and copies those rows from the source to the destination
    /// table when found. Then, it updates all the columns given by the "columnsToUpdate" param.
    /// **Does not use the "Modified" updat date on the row, this should be done seperatley. **
    /// </summary>
    /// <param name="sourceConectionString"></param>
    /// <param name="destConectionString"></param>
    /// <param name="tableName"></param>
    /// <param name="compare"></param>
    public static void CopyAndUpdate(string sourceConectionString, string destConectionString, string tableName, IEqualityComparer<DataRow> compare, IEnumerable<string> columnsToUpdate)
    {
        // The flow is the same as Copy, followed by a second pass that copies the named columns
        // from source rows onto destination rows with the same first-column value.
        destConString = destConectionString;
        sourceConString = sourceConectionString;
        tableNameString = tableName;

        var sourceData = GetDataTableFromDatabse(sourceConString);
        var destinationData = GetDataTableFromDatabse(destConString);

        var copyResult = sourceData.AsEnumerable().Except(destinationData.AsEnumerable(), compare);
        // Under this comparer, Union yields each distinct first-column value once. It is empty
        // only when both tables are empty, so the early return below fires only in that case.
        var updateResult = sourceData.AsEnumerable().Union(destinationData.AsEnumerable(), compare);
        if (!copyResult.Any() && !updateResult.Any())
        {
            return;
        }

        // When no rows are new, an empty schema clone is bulk-written, which inserts nothing.
        var dataToCopy = copyResult.Any() ? copyResult.CopyToDataTable<DataRow>() : sourceData.Clone();

        using (var connection = new SqlConnection(destConString))
        {
            connection.Open();
            using (SqlBulkCopy bulkCopy = new SqlBulkCopy(connection, SqlBulkCopyOptions.KeepIdentity, null))
            {
                bulkCopy.DestinationTableName = tableName;
                bulkCopy.WriteToServer(dataToCopy);
                bulkCopy.Close();
            }
            connection.Close();
        }


        // Reloaded after the insert so that destinationData contains the newly copied rows, with
        // every row's state Unchanged as filled.
        sourceData = GetDataTableFromDatabse(sourceConString);
        destinationData = GetDataTableFromDatabse(destConString);

        updateResult = sourceData.AsEnumerable().Union(destinationData.AsEnumerable(), compare);


        // Rows are matched on column 0 only, the same column the comparer uses.
        int IndexOfID = 0;
        foreach (var str in columnsToUpdate)
        {
            // IndexOf returns -1 for an unknown column name, and the row indexer below then throws
            // for every visited row.
            var colIndex = destinationData.Columns.IndexOf(str);

            // Here this holds whenever either reloaded table has rows.
            if (updateResult.Any())
            {
                foreach (DataRow row in destinationData.Rows)
                {
                    try
                    {
                        // A row whose first value equals the long value 1 is skipped. This only
                        // matches when that column holds Int64 values, because a boxed int never
                        // equals 1L.
                        if (row[IndexOfID].Equals(1L))
                        {
                            continue;
                        }

                        // SetModified makes the adapter issue an UPDATE for every visited row,
                        // including ones with no source match. It only works on Unchanged rows, so
                        // a row already marked for an earlier column is left as it is.
                        if (row.RowState == DataRowState.Unchanged)
                        {
                            row.SetModified();
                        }

                        // Any and then First each scan the source, so each column costs up to two
                        // passes over all source rows for every destination row. With 1,000 rows
                        // on each side, that is up to 2,000,000 comparisons per column.
                        if (sourceData.AsEnumerable().Any(c => c[IndexOfID].Equals(row[IndexOfID])))
                        {
                            // colIndex comes from the destination table but is also used on the
                            // source row, so the column must sit at the same position in both
                            // tables.
                            row[colIndex] = sourceData.AsEnumerable().First(c => c[IndexOfID].Equals(row[IndexOfID]))[colIndex];
                        }
                    }
                    catch
                    {
                        throw;
                    }
                }

            }
        }

        // The SELECT gives SqlCommandBuilder the schema it uses to generate commands. Building an
        // UPDATE needs a primary key or unique column in that schema.
        using (var connection = new SqlConnection(destConString))
        using (var dataAdapter = new SqlDataAdapter("SELECT * FROM " + QuoteTableName(tableName), connection))
        {
            // builder is never read, but constructing it attaches it to the adapter, which is how
            // Update gets its generated commands.
            var builder = new SqlCommandBuilder(dataAdapter);
            connection.Open();
            // Each row is reset to Unchanged once its statement succeeds.
            dataAdapter.AcceptChangesDuringUpdate = true;
            // Statements are sent only for rows that are not Unchanged. That covers every row
            // marked in the loop above.
            dataAdapter.Update(destinationData);
            connection.Close();
        }




        dataToCopy.Clear();
        sourceData.Clear();
        destinationData.Clear();

        dataToCopy.Dispose();
        sourceData.Dispose();
        destinationData.Dispose();
    }

    /// <summary>
    /// Works like CopyAndUpdate, but every column of a matched destination row is overwritten by
    /// MakeRowsEqual. Rows inserted by this same call are left alone.
    /// </summary>
    public static void CopyAndUpdateAll(string sourceConectionString, string destConectionString, string tableName, IEqualityComparer<DataRow> compare)
    {
        destConString = destConectionString;
        sourceConString = sourceConectionString;
        tableNameString = tableName;

        var sourceData = GetDataTableFromDatabse(sourceConString);
        var destinationData = GetDataTableFromDatabse(destConString);

        var copyResult = sourceData.AsEnumerable().Except(destinationData.AsEnumerable(), compare);
        var updateResult = sourceData.AsEnumerable().Union(destinationData.AsEnumerable(), compare);
        if (!copyResult.Any() && !updateResult.Any())
        {
            return;
        }

        var dataToCopy = copyResult.Any() ? copyResult.CopyToDataTable<DataRow>() : sourceData.Clone();

        using (var connection = new SqlConnection(destConString))
        {
            connection.Open();
            using (SqlBulkCopy bulkCopy = new SqlBulkCopy(connection, SqlBulkCopyOptions.KeepIdentity, null))
            {
                bulkCopy.DestinationTableName = tableName;
                bulkCopy.WriteToServer(dataToCopy);
                bulkCopy.Close();
            }
            connection.Close();
        }


        sourceData = GetDataTableFromDatabse(sourceConString);
        destinationData = GetDataTableFromDatabse(destConString);

        updateResult = sourceData.AsEnumerable().Union(destinationData.AsEnumerable(), compare);

        if (updateResult.Any())
        {
            // An index loop is used because the lambdas below capture i and read
            // destinationData.Rows[i] each time they run.
            for (int i = 0; i < destinationData.Rows.Count; i++)
            {
                try
                {
                    // Applies the same Int64 value 1 skip as CopyAndUpdate.
                    if (destinationData.Rows[i][0].Equals(1L))
                    {
                        continue;
                    }

                    // copyResult is still the lazy Except over the first-loaded tables, so it is
                    // evaluated again for every destination row. Rows that were just inserted
                    // already hold source values and are skipped.
                    if (copyResult.Any(c => c[0].Equals(destinationData.Rows[i][0])))
                    {
                        continue;
                    }

                    // Destination rows with no source counterpart are neither changed nor marked
                    // Modified.
                    if (!sourceData.AsEnumerable().Any(c => c[0].Equals(destinationData.Rows[i][0])))
                    {
                        continue;
                    }

                    DataRow pvxRow = sourceData.AsEnumerable().First(c => c[0].Equals(destinationData.Rows[i][0]));

                    // r is computed and never read, so the "Created" time does not decide which
                    // side wins; the source always overwrites. A missing or null Created leaves
                    // its time at the default.
                    var index = destinationData.Columns.IndexOf("Created");
                    DateTime.TryParse(index < 0 ? null : pvxRow[index].ToString(), out var pvxTime);
                    DateTime.TryParse(index < 0 ? null : destinationData.Rows[i][index].ToString(), out var endDestTime);
                    var r = pvxTime.CompareTo(endDestTime);

                    // Any exception from this row is passed on to the caller.
                    MakeRowsEqual(pvxRow, destinationData.Rows[i]);
                    
                }
                catch
                {
                    throw;
                }

            }
        }

        using (var connection = new SqlConnection(destConString))
        using (var dataAdapter = new SqlDataAdapter("SELECT * FROM " + QuoteTableName(tableName), connection))
        {
            var builder = new SqlCommandBuilder(dataAdapter);
            connection.Open();
            dataAdapter.AcceptChangesDuringUpdate = true;
            dataAdapter.Update(destinationData);
            connection.Close();
        }

        dataToCopy.Clear();
        sourceData.Clear();
        destinationData.Clear();

        dataToCopy.Dispose();
        sourceData.Dispose();
        destinationData.Dispose();
    }

    /// <summary>
    /// Copies every column value by position from source to dest, then leaves dest in a state that
    /// an adapter Update will write.
    /// </summary>
    public static void MakeRowsEqual(DataRow source, DataRow dest)
    {

        int sourceColCount = source.Table.Columns.Count;
        int destColCount = dest.Table.Columns.Count;

        //skip rows that were newly added and havent been commited yet
        if (dest.RowState == DataRowState.Added)
        {
            return;
        }

        // Columns are matched by position alone: only their counts are compared, not their names
        // or types.
        if (sourceColCount != destColCount)
        {
            throw new Exception("Error: The two columns have a differnet number of rows!");
        }

        for (int i = 0; i < sourceColCount; i++)
        {
            dest[i] = source[i];
        }

        // The check is needed because SetModified is only allowed on Unchanged rows.
        if (dest.RowState == DataRowState.Unchanged)
        {
            dest.SetModified();
        }
    }

    private static DataTable GetDataTableFromDatabse(string connectionString)
    {
        return GetDataTableFromDatabse(connectionString, tableNameString);
    }

    /// <summary>
    /// Opens its own connection and fills a disconnected DataTable with the whole table. Column
    /// types are inferred by Fill.
    /// </summary>
    private static DataTable GetDataTableFromDatabse(string conString, string tableName)
    {
        DataTable dt = new DataTable();
        using (SqlConnection conn = new SqlConnection(conString))
        {
            conn.Open();
            using (SqlCommand cmd = new SqlCommand("SELECT * FROM " + QuoteTableName(tableName), conn))
            {
                using (SqlDataAdapter sqlDa = new SqlDataAdapter(cmd))
                {
                    sqlDa.Fill(dt);
                }
            }
            conn.Close();
        }

        return dt;
    }

    private static string QuoteTableName(string tableName)
    {
        // Wraps the name in brackets and doubles any closing bracket, so Meter]Tests becomes
        // [Meter]]Tests]. A null name yields [].
        return "[" + tableName?.Replace("]", "]]") + "]";
    }

    /// <summary>
    /// Copies a fixed list of tables in the order written. CurrentTransformers, Meters,
    /// PotentialTransformers and Sites are the only tables whose existing destination rows are also
    /// overwritten from the source.
    /// </summary>
    public static void FastMerge(string _sourceConString, string _destConString)
    {
        sourceConString = _sourceConString;
        destConString = _destConString;

        // Each table is written separately, so a failure stops the remaining tables while tables
        // copied earlier keep their inserted rows.
        try
        {
            Copy(sourceConString, destConString, "ComponentManufacturers", new TordeniaDataRowComparer());
            Copy(sourceConString, destConString, "CtBurdenMeasures", new TordeniaDataRowComparer());
            Copy(sourceConString, destConString, "CtRatioTests", new TordeniaDataRowComparer());
            Copy(sourceConString, destConString, "CtRatioTestDetail", new TordeniaDataRowComparer());
            Copy(sourceConString, destConString, "CurrentTransformerAccuracyClasses", new TordeniaDataRowComparer());
            Copy(sourceConString, destConString, "CurrentTransformerBurdenClasses", new TordeniaDataRowComparer());
            Copy(sourceConString, destConString, "CurrentTransformerVersions", new TordeniaDataRowComparer());
            CopyAndUpdateAll(sourceConString, destConString, "CurrentTransformers", new TordeniaDataRowComparer());

            Copy(sourceConString, destConString, "CustomerDemandIntervalTestGroup", new TordeniaDataRowComparer());

            Copy(sourceConString, destConString, "HarmonicFiles", new TordeniaDataRowComparer());

            Copy(sourceConString, destConString, "MasterTestRecords", new TordeniaDataRowComparer());
            Copy(sourceConString, destConString, "MeterAccuracyClasses", new TordeniaDataRowComparer());

            Copy(sourceConString, destConString, "MeterForms", new TordeniaDataRowComparer());
            Copy(sourceConString, destConString, "MeterVersions", new TordeniaDataRowComparer());

            CopyAndUpdateAll(sourceConString, destConString, "Meters", new TordeniaDataRowComparer());

            Copy(sourceConString, destConString, "MeterTests", new TordeniaDataRowComparer());

            Copy(sourceConString, destConString, "PhantomLoadSetups", new TordeniaDataRowComparer());
            Copy(sourceConString, destConString, "PhantomLoadTestGroup", new TordeniaDataRowComparer());
            Copy(sourceConString, destConString, "PhantomLoadTestSettings", new TordeniaDataRowComparer());
            Copy(sourceConString, destConString, "PotentialTransformerAccuracyClasses", new TordeniaDataRowComparer());
            Copy(sourceConString, destConString, "PotentialTransformerBurdenClasses", new TordeniaDataRowComparer());
            Copy(sourceConString, destConString, "PotentialTransformerVersions", new TordeniaDataRowComparer());
            CopyAndUpdateAll(sourceConString, destConString, "PotentialTransformers", new TordeniaDataRowComparer());
            Copy(sourceConString, destConString, "PtBurdenMeasures", new TordeniaDataRowComparer());
            Copy(sourceConString, destConString, "PtRatioTestDetail", new TordeniaDataRowComparer());
            Copy(sourceConString, destConString, "PtRatioTests", new TordeniaDataRowComparer());
            Copy(sourceConString, destConString, "ServiceDescription", new TordeniaDataRowComparer());
            Copy(sourceConString, destConString, "ServiceDescriptionServiceType", new TordeniaDataRowComparer());
            Copy(sourceConString, destConString, "ServiceType", new TordeniaDataRowComparer());
            Copy(sourceConString, destConString, "SiteDescriptions", new TordeniaDataRowComparer());

            CopyAndUpdateAll(sourceConString, destConString, "Sites", new TordeniaDataRowComparer());

            Copy(sourceConString, destConString, "TestSetups", new TordeniaDataRowComparer());
            Copy(sourceConString, destConString, "WaveformFiles", new TordeniaDataRowComparer());

            Copy(sourceConString, destConString, "ComponentMasterTestRecords", new TordeniaDataRowComparer());
            Copy(sourceConString, destConString, "ComponentTestGroups", new TordeniaDataRowComparer());
            Copy(sourceConString, destConString, "ComponentTests", new TordeniaDataRowComparer());
        }
        catch (Exception e)
        {
            // Rethrowing with throw e resets the exception's stack trace to start at this method.
            throw e;
        }
    }

    /// <summary>
    /// Performs an insert-only merge of the named tables in list order, so existing rows are never
    /// updated.
    /// </summary>
    public static void LocalPartialMerge(string _sourceConString, string _destConString, List<string> tables)
    {
        sourceConString = _sourceConString;
        destConString = _destConString;


        foreach (var table in tables)
        {
            Copy(sourceConString, destConString, table, new TordeniaDataRowComparer());
        }
    }

    /// <summary>
    /// Snapshot of both databases used to precompute the tables to be copied.
    /// Useful if we want to add a override settings option. "Use Server/Local.. Most Recent".
    /// </summary>
    public static void BeginTransaction()
    {
        // The connection strings come from the static fields set by the last entry call, not from
        // parameters. Every table in both databases is loaded in full.
        DestSnapShot = new();
        SourceSnapShot = new();
        using (var conn = new SqlConnection(destConString))
        {
            conn.Open();

            // Each schema row carries a table name in TABLE_NAME, and GetDataTableFromDatabse
            // loads that table over a separate connection.
            var destTables = conn.GetSchema("Tables");
            foreach (DataRow table in destTables.Rows)
            {
                DestSnapShot.Add(GetDataTableFromDatabse(destConString, table["TABLE_NAME"].ToString()));
            }
        }
        using (var conn = new SqlConnection(sourceConString))
        {
            conn.Open();

            var destTables = conn.GetSchema("Tables");
            foreach (DataRow table in destTables.Rows)
            {
                SourceSnapShot.Add(GetDataTableFromDatabse(sourceConString, table["TABLE_NAME"].ToString()));
            }
        }
    }

    /// <summary>
    /// Disposes every snapshot table and drops both lists. Calling it while the lists are null
    /// throws, because foreach cannot iterate a null list.
    /// </summary>
    static void ClearSnapshots()
    {
        foreach (var item in DestSnapShot)
        {
            item.Dispose();
        }
        DestSnapShot.Clear();
        DestSnapShot = null;

        foreach (var item in SourceSnapShot)
        {
            item.Dispose();
        }
        SourceSnapShot.Clear();
        SourceSnapShot = null;
    }

    /// <summary>
    /// Writes nothing to either database; it only discards the snapshots.
    /// </summary>
    public static void Commit()
    {
        ClearSnapshots();
    }

    public static void RollBack()
    {

    }

    /// <summary>
    /// Instance entry point for IDatabaseMerger that delegates to the static FastMerge, so
    /// instances hold no state of their own.
    /// </summary>
    public void Merge(string sourceConString, string destConString)
    {
        // Data flows from the source into the destination.
        FastMerge(sourceConString, destConString);
    }

    public void PartialMerge(string sourceConString, string destConString, List<string> tables)
    {
        LocalPartialMerge(sourceConString, destConString, tables);
    }

    /// <summary>
    /// The first pass inserts local-only rows into remote and overwrites matched remote rows in the
    /// four updated tables with local values. The second pass inserts remote-only rows locally and
    /// writes those same values back. Apart from rows skipped by the Int64 value 1 check, local
    /// values therefore win for rows present on both sides.
    /// </summary>
    public void Sync(string local, string remote)
    {
        Merge(local, remote);
        Merge(remote, local);
    }
}
