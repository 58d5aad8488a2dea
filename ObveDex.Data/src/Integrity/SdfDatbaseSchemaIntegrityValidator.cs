using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Concurrent;
using System.Text.Json;
using System.Data;
using ObveDex;
using System.Data.SqlServerCe;

namespace ObveDex.Data.Integrity
{
	/// <summary>
	/// Validates the integrity of a file.
	/// </summary>
	public class SdfDatbaseSchemaIntegrityValidator : ISchemaIntegrityValidator
	{
		/// <summary>
		/// Name of the embedded resource "ideal" schema file.
		/// </summary>
		private const string DATABASE_RESOURCE_NAME = "ObveDex.Data.Resources.Perfect_Schema[VERSION].json";

		/// <summary>
		/// Name of the database version table name.
		/// </summary>
		private const string DATABASE_VERSION_TABLE_NAME = "DatabaseVersion";

		/// <summary>
		/// Name of the database version column called major.
		/// </summary>
		private const string VERSION_MAJOR_NAME = "Major";

		/// <summary>
		/// Name of the database version column called minor.
		/// </summary>
		private const string VERSION_MINOR_NAME = "Minor";

        /// <summary>
        /// The required schema for this database version.
        /// </summary>
        public static Dictionary<string, List<ColumnInfo>> RequiredSchema = new Dictionary<string, List<ColumnInfo>>();

		/// <summary>
		/// Gets or sets the file to validate.
		/// </summary>
		public FileInfo? ToValidate { get; set; }

		/// <summary>
		/// The string to replace with the correct database version being targeted.
		/// </summary>
		private const string REPLACEMENT_STRING = "[VERSION]";

		/// <summary>
		/// Initializes a new <see cref="SdfDatbaseSchemaIntegrityValidator"/> class.
		/// </summary>
		public SdfDatbaseSchemaIntegrityValidator()
		{

		}

		/// <inheritDoc/>
		public SchemaIntegrityData Validate(FileInfo toValidate)
        {
			// The file is kept in a property so other members can see which file was last
			// validated; FixIssueRange overwrites it in the same way.
			ToValidate = toValidate;
			SchemaIntegrityData schemaIntegrity = new();
			string fullFilePath = toValidate.FullName;

            // The connection string is built from the file path so that the path is kept as a
            // single data source value.
            using (SqlCeConnection conn = new SqlCeConnection(new System.Data.Common.DbConnectionStringBuilder { ["Data Source"] = fullFilePath }.ConnectionString))
            {
				//If this is a CE Db, for some reason it must be original updated.
				OpenCEConnection(conn);
				//Load in the current schema.
				var currentSchema = GetTables(conn);

				//This file does not even have a version, fail validation.
				if (!currentSchema.ContainsKey(DATABASE_VERSION_TABLE_NAME))
				{
					// Without a version table the expected schema cannot be chosen, so the table,
					// column and type checks are all skipped and the result is reported as bad
					// straight away.
					schemaIntegrity.HasAllColumns = false;
					schemaIntegrity.HasAllTables = false;
					schemaIntegrity.IntegrityLevel = IntegrityLevel.Bad;
					return schemaIntegrity;
				}

				//Get the actual database version and create the "perfect" schema.
				DataRow? version = currentSchema[DATABASE_VERSION_TABLE_NAME].Rows.Cast<DataRow>().LastOrDefault();

				if (version == null)
				{
					schemaIntegrity.HasAllColumns = false;
					schemaIntegrity.HasAllTables = false;
					schemaIntegrity.IntegrityLevel = IntegrityLevel.Bad;
					return schemaIntegrity;
				}

                // The last row of the version table picks the schema, and major and minor are
                // joined with no separator, so 1 and 12 give "112", the same key as 11 and 2.
                CompactSQLServerDataProvider helper = new CompactSQLServerDataProvider();
                //Create the "perfect" schame from which to compare.
                RequiredSchema = helper.LoadInOptimalSchemaInfo($"{version[VERSION_MAJOR_NAME]}{version[VERSION_MINOR_NAME]}");

                // The order matters: ValidateColumns skips tables that ValidateTables already
                // recorded as missing, so each missing table is reported once and its columns are
                // not reported again.
                ValidateTables(schemaIntegrity, currentSchema);
				ValidateColumns(schemaIntegrity, currentSchema);
				// Types are read again from the open connection instead of from the filled
				// DataTables, and are compared as strings against the expected schema.
				ValidateDataTypes(schemaIntegrity, conn);

				//Close the initial connection.
				conn.Close();
			}

			return schemaIntegrity;
 		}

        /// <summary>
        /// Creates the required ideal data object and writes the JSON file to disk.
        /// This functionality is reserved for the release team.
        /// </summary>
        /// <param name="idealFiles">Database file with the ideal schema.</param>
        /// <param name="filePathToWrite">The file path to write the JSON.</param>
        public void CreateIdealDataJson(FileInfo idealFiles, string filePathToWrite)
        {
            using (SqlCeConnection conn = new SqlCeConnection(new System.Data.Common.DbConnectionStringBuilder { ["Data Source"] = idealFiles.FullName }.ConnectionString))
            {
                // The connection is opened directly here, without the engine step used in
                // Validate.
                conn.Open();

                CompactSQLServerDataProvider helper = new CompactSQLServerDataProvider();
                var currentSchema = helper.GetColumnInfo(conn);

				// The written JSON has the same shape as the schema the validator later loads, a
				// map from table name to a list of columns.
				JsonSerializerOptions writeOpts = new JsonSerializerOptions { WriteIndented = true };
				string json = JsonSerializer.Serialize(currentSchema, writeOpts);
                File.WriteAllText(filePathToWrite, json);
            }
        }

        #region Helpers


		/// <summary>
		/// Opens a CE connection.
		/// </summary>
		/// <param name="toOpen">Connection to open.</param>
		private void OpenCEConnection(SqlCeConnection toOpen)
        {
            // Any error from building the engine is swallowed on purpose, so the real failure
            // shows up when Open is called below.
            try
            {
				using (SqlCeEngine engine = new SqlCeEngine(toOpen.ConnectionString))
                {
                }
		    }
            catch
			{

			}
	
			toOpen.Open();
        }

		/// <summary>
		/// Validates the CE tables.
		/// </summary>
		/// <param name="data">Object to contain data about this operation.</param>
		/// <param name="tables">Tables to validate.</param>
		private void ValidateTables(SchemaIntegrityData data, Dictionary<string, DataTable> tables)
        {
			//Iterate over the known schema.
			foreach (string tableName in RequiredSchema.Keys)
			{
				// The lookup is case sensitive, so a table whose name differs only in letter case
				// is reported as missing.
				if (!tables.Keys.Contains(tableName))
				{
					data.IntegrityLevel = IntegrityLevel.Bad;
					data.HasAllTables = false;
					data.MissingTables.Add(tableName);
					data.SchemaIssues.Add(new MissingTableIssue(tableName) { MissingTableSchema = RequiredSchema[tableName] });
				}
			}
		}

		/// <summary>
		/// Validates the columns of a set of tables.
		/// </summary>
		/// <param name="data">Object to contain data about this operation.</param>
		/// <param name="tables">Tables to validate.</param>
		private void ValidateColumns(SchemaIntegrityData data, Dictionary<string, DataTable> tables)
        {
			//Iterate over the known schema.
			foreach (string tableName in RequiredSchema.Keys)
			{
				//Only check tables that exist (table missing already recorded).
				if (tables.ContainsKey(tableName))
				{
					//Get the current column info.
					var columnInfo = tables[tableName].Columns.Cast<DataColumn>().Select(c => new ColumnInfo()
					{
						ColumnName = c.ColumnName,
						ColumnType = c.DataType.Name
					});

					//Which columns are missing?
					foreach (ColumnInfo column in RequiredSchema[tableName])
					{
						//Col missing
						if (!columnInfo.Any(c => c.ColumnName == column.ColumnName))
						{
							// The integrity level can only ever be lowered to Bad by these checks;
							// nothing here sets it back.
							data.IntegrityLevel = IntegrityLevel.Bad;
							data.HasAllColumns = false;

							//Listing of all missing columns per table.
							if (!data.MissingColumns.ContainsKey(tableName))
							{
								// A table gets an entry in MissingColumns only when it has at
								// least one missing column.
								data.MissingColumns.Add(tableName, new());
							}

							data.MissingColumns[tableName].Add(column);
							data.SchemaIssues.Add(new MissingColumnTableIssue(column) { TableName = tableName });
						}
					}
				}
			}
		}

		/// <summary>
		/// Validates the data types for each cell and column in the tables.
		/// </summary>
		/// <param name="data">Object to contain data about this operation.</param>
		/// <param name="connection"></param>
		private void ValidateDataTypes(SchemaIntegrityData data, SqlCeConnection connection)
        {
            CompactSQLServerDataProvider helper = new CompactSQLServerDataProvider();
			Dictionary<string, List<ColumnInfo>> currentSchema = helper.GetColumnInfo(connection);

            // Only tables and columns present in both the file and the expected schema are
            // compared. Extra tables or columns in the file are not reported.
            foreach (string tableName in currentSchema.Keys)
            {
                if (RequiredSchema.ContainsKey(tableName))
                {
                    foreach (ColumnInfo column in currentSchema[tableName])
                    {                                                                                                                                     
                        var validSchemaInfo = RequiredSchema[tableName].FirstOrDefault(c=>c.ColumnName == column.ColumnName);
                        if (validSchemaInfo == null)
                        {
                            continue;
                        }

                        if (column.ColumnType != validSchemaInfo.ColumnType)
                        {
                            // The mismatch list stores the column as it was found in the file; the
                            // issue keeps both the found column and the expected one.
                            if (!data.MissMatchedTypeColumns.ContainsKey(tableName))
                            {
                                data.MissMatchedTypeColumns.Add(tableName, new());
                            }

                            data.MissMatchedTypeColumns[tableName].Add(column);
                            data.IntegrityLevel = IntegrityLevel.Bad;
                            data.SchemaIssues.Add(new DataTypeMissMatchedIssue(column, validSchemaInfo) { TableName = tableName });
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Gets the tables of a conneciton.
		/// Brittle query, refers to the core system tables which exist in all POS databases.
		/// </summary>
		/// <param name="connection">CE database.</param>
		/// <returns>Collection of tables for the database.</returns>
		private Dictionary<string, DataTable> GetTables(SqlCeConnection connection)
        {
            Dictionary<string, DataTable> returnData = new();

            DataTable tables = new();

            // Only user tables are listed, so system views are left out of the comparison.
            using (SqlCeDataAdapter cmd = new SqlCeDataAdapter("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE = 'TABLE'", connection))
            {
                cmd.Fill(tables);
            }

            foreach(DataRow ctTable in tables.Rows)
            {
				string tableName = ctTable["TABLE_NAME"].ToString();
				// Any closing bracket in the name is doubled so the name stays a single quoted
				// identifier. Every row of every table is loaded into memory just to read the
				// column set.
				using (SqlCeDataAdapter cmd = new SqlCeDataAdapter("SELECT * FROM [" + tableName.Replace("]", "]]") + "]", connection))
                {
					DataTable temp = new();
                    cmd.Fill(temp);
					returnData.Add(tableName, temp);
				}
			}

			return returnData;
        }

        /// <summary>
        /// Applies the fix to a single issue associated with the targeted file.
        /// </summary>
        /// <param name="toFix">Issue to fix.</param>
        /// <param name="toValidate">File to be fixed.</param>
        public void FixIssue(SchemaIssue toFix, FileInfo toValidate)
        {

        }

        /// <inheritdoc/>
        public void FixIssueRange(IEnumerable<SchemaIssue> toFix, System.IO.FileInfo toValidate)
        {
            ToValidate = toValidate;
            SchemaIntegrityData schemaIntegrity = new();
            string fullFilePath = toValidate.FullName;

            // The connection is opened without the engine step used in Validate. Issues are fixed
            // in the order they are given over one shared connection, and a failing Fix stops the
            // ones after it.
            using (SqlCeConnection conn = new SqlCeConnection(new System.Data.Common.DbConnectionStringBuilder { ["Data Source"] = fullFilePath }.ConnectionString))
            {
                //If this is a CE Db, for some reason it must be original updated.
                conn.Open();

                foreach (var issue in toFix)
                {
                    issue.Fix(conn);
                }

                //Close the initial connection.
                conn.Close();
            }
        }


        #endregion
    }
}
