/*
 * Reads an .sdf file for the integrity checks: every table with its rows, the columns with their
 * SQL types, the database version (last row of DatabaseVersion), and the ideal schema of a version
 * from the embedded Perfect_Schema[VERSION].json (table name to its columns).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;
using System.Text.Json;

namespace ObveDex.Data.Integrity
{
    public class CompactSQLServerDataProvider
    {
        private const string SCHEMA_RESOURCE_NAME = "ObveDex.Data.Resources.Perfect_Schema{0}.json";

        public Dictionary<string, DataTable> GetTables(SqlCeConnection connection)
        {
            Dictionary<string, DataTable> returnData = new();

            DataTable tables = new();
            using (SqlCeDataAdapter cmd = new SqlCeDataAdapter("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE = 'TABLE'", connection))
            {
                cmd.Fill(tables);
            }

            foreach (DataRow row in tables.Rows)
            {
                string tableName = row["TABLE_NAME"].ToString();
                using (SqlCeDataAdapter cmd = new SqlCeDataAdapter("SELECT * FROM [" + tableName.Replace("]", "]]") + "]", connection))
                {
                    DataTable temp = new(tableName);
                    cmd.Fill(temp);
                    returnData.Add(tableName, temp);
                }
            }

            return returnData;
        }

        public Dictionary<string, List<ColumnInfo>> GetColumnInfo(SqlCeConnection connection)
        {
            DataTable columns = new();
            using (SqlCeDataAdapter cmd = new SqlCeDataAdapter("SELECT TABLE_NAME, COLUMN_NAME, DATA_TYPE FROM INFORMATION_SCHEMA.COLUMNS ORDER BY TABLE_NAME, ORDINAL_POSITION", connection))
            {
                cmd.Fill(columns);
            }

            return columns.Rows.Cast<DataRow>()
                .GroupBy(r => r["TABLE_NAME"].ToString())
                .ToDictionary(g => g.Key, g => g.Select(r => new ColumnInfo
                {
                    ColumnName = r["COLUMN_NAME"].ToString(),
                    ColumnType = r["DATA_TYPE"].ToString()
                }).ToList());
        }

        public Dictionary<string, List<ColumnInfo>> LoadInOptimalSchemaInfo(string version)
        {
            var name = string.Format(SCHEMA_RESOURCE_NAME, version);
            using var stream = typeof(CompactSQLServerDataProvider).Assembly.GetManifestResourceStream(name)
                ?? throw new InvalidOperationException($"No ideal schema for database version {version} ({name}).");
            return JsonSerializer.Deserialize<Dictionary<string, List<ColumnInfo>>>(stream);
        }

        public Version GetDatabaseVersion(SqlCeConnection connection)
        {
            DataTable version = new();
            using (SqlCeDataAdapter cmd = new SqlCeDataAdapter("SELECT * FROM DatabaseVersion", connection))
            {
                cmd.Fill(version);
            }

            DataRow last = version.Rows.Cast<DataRow>().Last();
            return new Version(Convert.ToInt32(last["Major"]), Convert.ToInt32(last["Minor"]));
        }
    }
}
