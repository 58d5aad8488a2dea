/*
 * Loads a DataSet from a database and writes its changes back: each DataTable is filled from
 * the table of the same name (tables the database lacks are skipped), and Update sends one
 * INSERT, UPDATE or DELETE per changed row, built by the derived class (named parameters or
 * literal SQL), inside one transaction. The connection is opened on first use and closed on
 * Dispose, which raises Disposed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;

namespace Zaldefen.Common.Data
{
    public abstract class DataSetManager<TConn, TCmd> : IDisposable
        where TConn : DbConnection
        where TCmd : DbCommand
    {
        private TConn connection;

        public event EventHandler Disposed;

        /// <summary>The open connection (opened here the first time it is asked for).</summary>
        public TConn Connection
        {
            get
            {
                if (connection.State != ConnectionState.Open)
                    connection.Open();
                return connection;
            }
        }

        protected void SetConnection(TConn conn) => connection = conn;

        /// <summary>Quotes a table or column name for the SQL the derived class writes.</summary>
        protected virtual string EscapeIdentifier(string identifier) => identifier;

        protected abstract IReadOnlyDictionary<string, Tuple<DataColumn, DataRowVersion>> GenerateInsetCommand_NamedParams(TCmd cmd, DataTable dt);
        protected abstract IReadOnlyDictionary<string, Tuple<DataColumn, DataRowVersion>> GenerateUpdateCommand_NamedParams(TCmd cmd, DataTable dt);
        protected abstract IReadOnlyDictionary<string, Tuple<DataColumn, DataRowVersion>> GenerateDeleteCommand_NamedParams(TCmd cmd, DataTable dt);
        protected abstract void AddNamedInsertParams(TCmd cmd, DataRow row, IReadOnlyDictionary<string, Tuple<DataColumn, DataRowVersion>> mappings);
        protected abstract void AddNamedUpdateParams(TCmd cmd, DataRow row, IReadOnlyDictionary<string, Tuple<DataColumn, DataRowVersion>> mappings);
        protected abstract void AddNamedDeleteParams(TCmd cmd, DataRow row, IReadOnlyDictionary<string, Tuple<DataColumn, DataRowVersion>> mappings);

        /// <summary>
        /// Fills every table of the set from the database; columns are matched by name, and the
        /// loaded rows are left Unchanged.
        /// </summary>
        public void Load(DataSet dataSet)
        {
            var existing = TableNames();
            var enforce = dataSet.EnforceConstraints;
            dataSet.EnforceConstraints = false;
            try
            {
                foreach (DataTable table in dataSet.Tables)
                {
                    if (!existing.Contains(table.TableName))
                        continue;
                    using var cmd = (TCmd)Connection.CreateCommand();
                    cmd.CommandText = $"SELECT * FROM {EscapeIdentifier(table.TableName)}";
                    using var reader = cmd.ExecuteReader();
                    var ordinals = Enumerable.Range(0, reader.FieldCount).Select(i => table.Columns.IndexOf(reader.GetName(i))).ToArray();
                    table.BeginLoadData();
                    while (reader.Read())
                    {
                        var values = new object[table.Columns.Count];
                        for (var i = 0; i < ordinals.Length; i++)
                            if (ordinals[i] >= 0)
                                values[ordinals[i]] = reader.GetValue(i);
                        table.LoadDataRow(values, LoadOption.OverwriteChanges);
                    }
                    table.EndLoadData();
                }
            }
            finally
            {
                dataSet.EnforceConstraints = enforce;
            }
        }

        public Task LoadAsync(DataSet dataSet) => Task.Run(() => Load(dataSet));

        /// <summary>
        /// Writes the added, modified and deleted rows of every table, then accepts the changes.
        /// Nothing is written if any statement fails.
        /// </summary>
        public void Update(DataSet dataSet)
        {
            using var transaction = Connection.BeginTransaction();
            foreach (DataTable table in dataSet.Tables)
            {
                foreach (var row in table.Rows.Cast<DataRow>().Where(r => r.RowState is DataRowState.Added or DataRowState.Modified or DataRowState.Deleted).ToList())
                {
                    using var cmd = (TCmd)Connection.CreateCommand();
                    cmd.Transaction = transaction;
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            AddNamedInsertParams(cmd, row, GenerateInsetCommand_NamedParams(cmd, table));
                            break;
                        case DataRowState.Modified:
                            AddNamedUpdateParams(cmd, row, GenerateUpdateCommand_NamedParams(cmd, table));
                            break;
                        default:
                            AddNamedDeleteParams(cmd, row, GenerateDeleteCommand_NamedParams(cmd, table));
                            break;
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            transaction.Commit();
            dataSet.AcceptChanges();
        }

        private HashSet<string> TableNames()
        {
            var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            using var cmd = (TCmd)Connection.CreateCommand();
            cmd.CommandText = "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES";
            using var reader = cmd.ExecuteReader();
            while (reader.Read())
                names.Add(reader.GetString(0));
            return names;
        }

        public void Dispose()
        {
            connection?.Dispose();
            Disposed?.Invoke(this, EventArgs.Empty);
            GC.SuppressFinalize(this);
        }
    }
}
