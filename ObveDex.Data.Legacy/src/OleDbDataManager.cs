/*
 * Builds INSERT, UPDATE and DELETE command text for a DataTable over an OLE DB connection, and
 * fills the matching parameters from each DataRow. Each Generate method sets the command text and
 * returns a map from each parameter name to the column and row version whose value it carries. The
 * three AddNamed overrides share one routine that rebuilds the command's parameters from such a
 * map. Parameter types come from a fixed CLR-to-OleDbType table, and null values become DBNull.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Runtime.Versioning;

namespace ObveDex.Data.Legacy
{
    /// <summary>
    /// Marked Windows-only because the System.Data.OleDb provider it wraps runs only on Windows.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public class OleDbDataManager : Zaldefen.Common.Data.DataSetManager<OleDbConnection, OleDbCommand>
    {
        /// <summary>
        /// Creates an OleDbConnection from the given string and registers it with the base class
        /// through SetConnection.
        /// </summary>
        public OleDbDataManager(string connectionString)
        {
            SetConnection(new OleDbConnection(connectionString));
        }

        /// <summary>
        /// Maps each supported CLR column type to an OLE DB parameter type. A nullable type maps to
        /// the same OleDbType as its underlying type, and strings use VarWChar. Types not listed,
        /// such as byte[], have no entry.
        /// </summary>
        private static readonly IReadOnlyDictionary<System.Type, System.Data.OleDb.OleDbType> typeMappings = new Dictionary<System.Type, System.Data.OleDb.OleDbType>
        {
            [typeof(bool)] = OleDbType.Boolean,
            [typeof(bool?)] = OleDbType.Boolean,
            [typeof(byte)] = OleDbType.UnsignedTinyInt,
            [typeof(byte?)] = OleDbType.UnsignedTinyInt,
            [typeof(char)] = OleDbType.Char,
            [typeof(char?)] = OleDbType.Char,
            [typeof(System.DateTime)] = OleDbType.DBTimeStamp,
            [typeof(System.DateTime?)] = OleDbType.DBTimeStamp,
            [typeof(decimal)] = OleDbType.Decimal,
            [typeof(decimal?)] = OleDbType.Decimal,
            [typeof(double)] = OleDbType.Double,
            [typeof(double?)] = OleDbType.Double,
            [typeof(float)] = OleDbType.Single,
            [typeof(float?)] = OleDbType.Single,
            [typeof(System.Guid)] = OleDbType.Guid,
            [typeof(System.Guid?)] = OleDbType.Guid,
            [typeof(short)] = OleDbType.SmallInt,
            [typeof(short?)] = OleDbType.SmallInt,
            [typeof(int)] = OleDbType.Integer,
            [typeof(int?)] = OleDbType.Integer,
            [typeof(long)] = OleDbType.BigInt,
            [typeof(long?)] = OleDbType.BigInt,
            [typeof(string)] = OleDbType.VarWChar,
            [typeof(System.TimeSpan)] = OleDbType.DBTime,
            [typeof(System.TimeSpan?)] = OleDbType.DBTime,
            [typeof(ushort)] = OleDbType.UnsignedSmallInt,
            [typeof(ushort?)] = OleDbType.UnsignedSmallInt,
            [typeof(uint)] = OleDbType.UnsignedInt,
            [typeof(uint?)] = OleDbType.UnsignedInt,
            [typeof(ulong)] = OleDbType.UnsignedBigInt,
            [typeof(ulong?)] = OleDbType.UnsignedBigInt
        };

        protected override IReadOnlyDictionary<string, System.Tuple<System.Data.DataColumn, DataRowVersion>> GenerateInsetCommand_NamedParams(OleDbCommand cmd, DataTable dt)
        {
            List<string> usedColumnNames = new List<string>();
            List<string> usedParamNames = new List<string>();
            Dictionary<string, System.Tuple<System.Data.DataColumn, DataRowVersion>> mappings = new Dictionary<string, System.Tuple<System.Data.DataColumn, DataRowVersion>>();

            int i = 0;
            foreach (DataColumn currCol in dt.Columns)
            {
                // Post-increment gives the first column @parm0, so parameter numbers follow the
                // column order.
                var paramName = $"@parm{i++}";
                usedColumnNames.Add(EscapeIdentifier(currCol.ColumnName));
                usedParamNames.Add(paramName);
                mappings.Add(paramName, System.Tuple.Create(currCol, DataRowVersion.Current));
            }

            string joinedColNames = string.Join(",", usedColumnNames);
            string joinedParmNames = string.Join(",", usedParamNames);
            cmd.CommandText = $"INSERT INTO {dt.TableName} ({joinedColNames}) VALUES ({joinedParmNames})";

            return mappings;
        }

        protected override IReadOnlyDictionary<string, System.Tuple<System.Data.DataColumn, DataRowVersion>> GenerateUpdateCommand_NamedParams(OleDbCommand cmd, DataTable dt)
        {
            List<string> setClause = new List<string>();
            List<string> pkClause = new List<string>();
            Dictionary<string, System.Tuple<System.Data.DataColumn, DataRowVersion>> mappings = new Dictionary<string, System.Tuple<System.Data.DataColumn, DataRowVersion>>();

            int i = 0;
            foreach (DataColumn currCol in dt.Columns)
            {
                string parmName4Set = $"@parm{i}";

                setClause.Add(EscapeIdentifier(currCol.ColumnName) + "=" + parmName4Set);
                mappings.Add(parmName4Set, System.Tuple.Create(currCol, DataRowVersion.Current));

                i++;
            }

            // Key parameters continue from i rather than restarting at zero, since reusing a name
            // would make Dictionary.Add throw ArgumentException.
            foreach (var col in dt.PrimaryKey)
            {
                var parmName = $"@parm{i}";
                pkClause.Add(EscapeIdentifier(col.ColumnName) + "=" + parmName);
                mappings.Add(parmName, System.Tuple.Create(col, DataRowVersion.Original));
                i++;
            }

            var joinedSet = string.Join(",", setClause);
            var joinedWhere = string.Join(" AND ", pkClause);
            cmd.CommandText = $"UPDATE {dt.TableName} SET {joinedSet} WHERE {joinedWhere}";

            return mappings;
        }

        protected override IReadOnlyDictionary<string, System.Tuple<DataColumn, DataRowVersion>> GenerateDeleteCommand_NamedParams(OleDbCommand cmd, DataTable dt)
        {
            List<string> pkClause = new List<string>();
            Dictionary<string, System.Tuple<System.Data.DataColumn, DataRowVersion>> mappings = new Dictionary<string, System.Tuple<System.Data.DataColumn, DataRowVersion>>();

            int i = 0;
            foreach (DataColumn col in dt.PrimaryKey)
            {
                var parmName = $"@parm{i}";
                pkClause.Add(EscapeIdentifier(col.ColumnName) + "=" + parmName);
                mappings.Add(parmName, System.Tuple.Create(col, DataRowVersion.Original));
                i++;
            }

            var joinedWhere = string.Join(" AND ", pkClause);
            cmd.CommandText = "DELETE FROM " + dt.TableName + " WHERE " + joinedWhere;

            return mappings;
        }

        /// <summary>
        /// All three statement kinds bind parameters the same way, so each override delegates to
        /// AddNamedParams.
        /// </summary>
        protected override void AddNamedInsertParams(OleDbCommand cmd, DataRow row, IReadOnlyDictionary<string, System.Tuple<System.Data.DataColumn, DataRowVersion>> mappings)
            => AddNamedParams(cmd, row, mappings);

        protected override void AddNamedUpdateParams(OleDbCommand cmd, DataRow row, IReadOnlyDictionary<string, System.Tuple<System.Data.DataColumn, DataRowVersion>> mappings)
            => AddNamedParams(cmd, row, mappings);

        protected override void AddNamedDeleteParams(OleDbCommand cmd, DataRow row, IReadOnlyDictionary<string, System.Tuple<System.Data.DataColumn, DataRowVersion>> mappings)
            => AddNamedParams(cmd, row, mappings);

        /// <summary>
        /// Rebuilds the command's parameters for one row. It clears first so values from a previous
        /// row are not left on the reused command, then adds one parameter per mapping in the
        /// dictionary's enumeration order. Each parameter is typed by GetDbType, given size -1, and
        /// uses the column name as SourceColumn.
        /// </summary>
        protected virtual void AddNamedParams(OleDbCommand cmd, DataRow row, IReadOnlyDictionary<string, System.Tuple<System.Data.DataColumn, DataRowVersion>> mappings)
        {
            cmd.Parameters.Clear();

            foreach (var item in mappings)
            {
                var col = item.Value.Item1;

                var parm = cmd.Parameters.Add(item.Key, GetDbType(col.DataType), -1, col.ColumnName);
                parm.IsNullable = col.AllowDBNull;

                // The mapping's row version decides which value is read: Current for inserted or
                // set values, Original for key matches.
                var valOrg = row[col, item.Value.Item2];
                parm.Value = Convert(valOrg);
            }
        }

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException for a column type with no entry in
        /// typeMappings.
        /// </summary>
        protected virtual OleDbType GetDbType(System.Type clrType) => typeMappings[clrType];

        /// <summary>
        /// Turns null into DBNull before the value is handed to the parameter; any other value is
        /// passed through unchanged.
        /// </summary>
        protected virtual object Convert(object val)
        {
            if (val is null || val is System.DBNull)
                return System.DBNull.Value;

            return val;
        }
    }
}
