/*
 * Thin ADO.NET layer over SQL Server: each method opens its own SqlConnection, fills a DataTable
 * or DataSet through SqlDataAdapter or runs one command, and disposes everything before returning.
 * Overloads without a connection string use the ConnectionString property, which is empty until
 * set. GetDatabaseDataset loads every base table in full, one connection per table, and
 * UpdateDatabase writes a changed DataSet back with foreign key and check constraints switched off
 * and switched on again in a finally block.
 */
using System.Data;
using System.Data.SqlClient;

namespace ObveDex.Data.MsSql.Management
{
    public class SQLManagementPorvider
    {
        public string ConnectionString { get; set; } = "";

        public SQLManagementPorvider()
        {
        }

        public SQLManagementPorvider(string conString)
        {
            ConnectionString = conString;
        }

        /// <summary>
        /// The TABLE_TYPE filter excludes views; names come back without their schema.
        /// </summary>
        public List<string> GetTableNames(string connectionString)
        {
            List<string> results = new List<string>();

            var res = GetTableByQuery(connectionString, "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE = 'BASE TABLE'");
            foreach (DataRow r in res.Rows)
            {
                string TableName = r["TABLE_NAME"].ToString();
                results.Add(TableName);
            }

            return results;
        }
        /// <summary>
        /// A query returning several result sets fills one DataTable per set, named Table, Table1,
        /// Table2 and so on in the order the query returns them, so callers rename them. A
        /// SqlParameter already held by another command's collection cannot be added here, so fresh
        /// parameters are needed for each call.
        /// </summary>
        public DataSet RunQuery(string connectionString, string query, IEnumerable<SqlParameter> query_params)
        {
            DataSet RTN = new DataSet();

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();

                using (SqlCommand command = new SqlCommand(query, connection))
                {
                    command.Parameters.AddRange(query_params.ToArray());
                    using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                    {
                        adapter.Fill(RTN);
                    }
                }
            }

            return RTN;
        }
        public DataSet RunQuery(string query, IEnumerable<SqlParameter> query_params) => RunQuery(ConnectionString, query, query_params);
        /// <summary>
        /// Retrieves a full dataset, representing each table, from the database that is referenced by the connection string
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns>A dataset composed of all 'Base' tables referenced to by connection string</returns>
        public DataSet GetDatabaseDataset(string connectionString)
        {
            DataSet RTN = new DataSet();

            var res = GetTableByQuery(connectionString, "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE = 'BASE TABLE'");
            foreach (DataRow r in res.Rows)
            {
                string TableName = r["TABLE_NAME"].ToString();
                Console.WriteLine("Loading table: " + TableName);
                var nextTable = GetDataTable(connectionString, TableName);
                // Fill names the table Table by default; the database name is set so merges and
                // UpdateDatabase find it by that name.
                nextTable.TableName = TableName;
                RTN.Tables.Add(nextTable);
            }

            return RTN;
        }
        public DataSet GetDatabaseDataset() => GetDatabaseDataset(ConnectionString);

        /// <summary>
        /// Gets a datatable from the database referenced by the connection string
        /// </summary>
        /// <returns></returns>
        public DataTable GetDataTable(string connectionString, string table_name)
        {
            // Prepare a result...
            DataTable RTN = new DataTable();

            // Use the sql connection to get the primary database...
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                try
                {
                    connection.Open();

                    // The bracket-quoted name lets spaces or reserved words through; with no
                    // schema prefix, the login's default schema applies.
                    using (SqlCommand command = new SqlCommand("SELECT * FROM " + QuoteTableName(table_name), connection))
                    {
                        using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                        {
                            adapter.Fill(RTN);
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Logged and rethrown with `throw;` so the caller still gets the original
                    // exception and stack trace.
                    Console.WriteLine("An error occurred: " + ex.Message);
                    throw;
                }
            }

            return RTN;
        }
        public DataTable GetDataTable(string table_name) => GetDataTable(ConnectionString, table_name);

        public DataTable GetTableByQuery(string connectionString, string query)
        {
            // Prepare a result...
            DataTable RTN = new DataTable();

            // Use the sql connection to get the primary database...
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                try
                {
                    connection.Open();

                    using (SqlCommand command = new SqlCommand(query, connection))
                    {
                        using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                        {
                            adapter.Fill(RTN);
                        }
                    }

                }
                catch (Exception ex)
                {
                    Console.WriteLine("An error occurred: " + ex.Message);
                    throw;
                }
            }

            return RTN;
        }
        public DataTable GetTableByQuery(string query) => GetTableByQuery(ConnectionString, query);

        /// <summary>
        /// sp_msforeachtable runs the statement once per user table with ? replaced by its name.
        /// NOCHECK turns off foreign key and check constraints, while primary key and unique
        /// constraints still apply; CHECK turns them on again without validating rows written
        /// meanwhile.
        /// </summary>
        public void ToggleKeyRules(string connectionString, bool disable = true)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();

                // Disable or enable constraints to allow for updates
                using (SqlCommand command = new SqlCommand("EXEC sp_msforeachtable 'ALTER TABLE ? " + (disable ? "NOCHECK" : "CHECK") + " CONSTRAINT ALL';", connection))
                    command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Constraints are switched off first and back on in finally, even if writing fails. Each
        /// table gets an adapter over SELECT * FROM that table, and SqlCommandBuilder derives
        /// INSERT, UPDATE and DELETE from it; UPDATE and DELETE need a primary key in that result.
        /// </summary>
        public void UpdateDatabase(string connectionString, DataSet dataSet)
        {
            // Disable the constraints
            ToggleKeyRules(connectionString, true);

            try
            {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();

                dataSet.EnforceConstraints = false;
                foreach (DataTable table in dataSet.Tables)
                {
                    using (SqlDataAdapter adapter = new SqlDataAdapter("SELECT * FROM " + QuoteTableName(table.TableName), connection))
                    {

                        // The builder hooks itself to the adapter's events, so it needs no
                        // variable.
                        new SqlCommandBuilder(adapter); // Auto generate UPDATE, INSERT and DELETE commands

                        // Each Update call sends every pending change of the table, not only this
                        // row; once it succeeds the rows are accepted, so later calls and the
                        // final Update find less to send. A concurrency error, raised when a
                        // command affects no row, is logged and the loop goes on.
                        foreach (DataRow row in table.Select())
                        {
                            if (row.RowState == DataRowState.Added)
                            {
                                try
                                {
                                    adapter.Update(dataSet, table.TableName);
                                }
                                catch (DBConcurrencyException ex)
                                {
                                    Console.WriteLine("Concurrency error: " + ex.Message);
                                }
                            }
                        }

                        // Attempt to update the database
                        adapter.Update(dataSet, table.TableName);
                    }
                }
                dataSet.EnforceConstraints = true;


            }
            }
            finally
            {
            // Re-enable the constraints
            ToggleKeyRules(connectionString, false);
            }
        }

        /// <summary>
        /// Doubles any closing bracket before wrapping the name, e.g. a]b becomes [a]]b]; null
        /// gives [].
        /// </summary>
        private static string QuoteTableName(string table_name)
        {
            return "[" + (table_name ?? "").Replace("]", "]]") + "]";
        }
    }
}
