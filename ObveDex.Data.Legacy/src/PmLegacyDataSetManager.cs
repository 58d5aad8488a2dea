/*
 * Reads and writes a SQL Server Compact .sdf file through OLE DB and keeps its schema current. The
 * insert, update and delete hooks build complete SQL text with literal values taken from a
 * DataRow's column mappings. ConmverRawValue turns each value into literal text, and
 * EscapeIdentifier brackets each column name. GetDbType and Convert map booleans to integers for
 * the provider. The schema half reads a single-row DatabaseVersion table and runs each upgrade
 * step from the stored version upward in one pass. After each step it rewrites that table, so a
 * later call resumes from the last finished step.
 */
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.Versioning;
using System.Text;

namespace ObveDex.Data.Legacy;

/// <summary>
/// The overrides here replace hooks of OleDbDataManager for this provider. The class is marked
/// Windows-only because System.Data.OleDb runs only on Windows.
/// </summary>
[SupportedOSPlatform("windows")]
public class PmLegacyDataSetManager : OleDbDataManager
{
	#region Constructors

	/// <summary>
	/// Opens the .sdf file through the SQL Server Compact 3.5 OLE DB provider. The path is kept
	/// as a single data source value.
	/// </summary>
	public PmLegacyDataSetManager(String sdfFile) : base(new System.Data.Common.DbConnectionStringBuilder { ["Data Source"] = sdfFile, ["Provider"] = "Microsoft.SQLSERVER.CE.OLEDB.3.5" }.ConnectionString)
		{ }

	/// <summary>
	/// Passes the FileInfo's FullName, so a relative path is resolved against the current directory
	/// and becomes absolute before it goes into the connection string.
	/// </summary>
	public PmLegacyDataSetManager(FileInfo sdfFile)
		: this(sdfFile.FullName)
		{ }

	#endregion

	/// <summary>
	/// Sets cmd.CommandText to a complete INSERT whose values are written inline as literals; no
	/// parameters are added to cmd here. Every mapping takes part whatever its DataRowVersion, and
	/// only the DataColumn in each value is used, not the dictionary key. For a row in table T with
	/// Name "it's" and Enabled true, the text becomes INSERT INTO T ([Name],[Enabled]) VALUES
	/// ('it''s',1).
	/// </summary>
	protected override void AddNamedInsertParams(OleDbCommand cmd, DataRow row, IReadOnlyDictionary<string, Tuple<DataColumn, DataRowVersion>> mappings)
		{
		var columns = new List<string>();
		var values = new List<string>();

		// Columns and values are filled in the same pass, so the n-th column name always lines up
		// with the n-th literal. The order follows the dictionary's enumeration order.
		foreach (DataColumn col in mappings.Select(x => x.Value.Item1))
			{
			columns.Add(EscapeIdentifier(col.ColumnName));
			// The plain indexer reads the row's default version, which for a newly added row is
			// its current value.
			var val = row[col];
			values.Add(ConmverRawValue(val));
			}

		String colList = String.Join(",", columns);
		String valList = String.Join(",", values);
		// The table name is placed as it stands, without EscapeIdentifier, while each column name
		// is bracketed.
		cmd.CommandText = $"INSERT INTO {row.Table.TableName} ({colList}) VALUES ({valList})";
		}

	/// <summary>
	/// Builds a complete UPDATE with inline literals. Mappings tagged DataRowVersion.Current give
	/// the SET list, mappings tagged Original give the WHERE list, and entries with any other
	/// version are ignored. With a Current mapping for Name and an Original mapping for Id, a row
	/// whose Name is now 'B' and whose original Id was 5 gives UPDATE T SET [Name]='B' WHERE
	/// [Id]=5.
	/// </summary>
	protected override void AddNamedUpdateParams(OleDbCommand cmd, DataRow row, IReadOnlyDictionary<string, Tuple<DataColumn, DataRowVersion>> mappings)
		{
		var setters = new List<string>();
		var wheres = new List<string>();

		foreach (DataColumn col in mappings
				.Where(x => x.Value.Item2 == DataRowVersion.Current)
				.Select(x => x.Value.Item1))
			{
			// Reads the row's default version, so SET carries the edited value.
			var val = row[col];
			String rawVal = ConmverRawValue(val);
			setters.Add(EscapeIdentifier(col.ColumnName) + "=" + rawVal);
			}

		foreach (DataColumn col in mappings
				.Where(x => x.Value.Item2 == DataRowVersion.Original)
				.Select(x => x.Value.Item1))
			{
			// The WHERE side reads the Original version, so the row is located by the values it
			// had when it was loaded or last accepted, not by the edits being saved.
			var val = row[col, DataRowVersion.Original];
			String rawVal = ConmverRawValue(val);
			wheres.Add(EscapeIdentifier(col.ColumnName) + "=" + rawVal);
			}

		String setExp = String.Join(",", setters);
		// Several original columns are joined with AND, so all of them must match; SET pairs are
		// joined with commas.
		String whereExp = String.Join(" AND ", wheres);
		cmd.CommandText = $"UPDATE {row.Table.TableName} SET {setExp} WHERE {whereExp}";
		}

	/// <summary>
	/// Builds a DELETE whose WHERE clause matches the original value of every Original-tagged
	/// mapping, joined with AND; Current-tagged mappings play no part. A deleted DataRow exposes
	/// only its original values, which is why the Original version is read.
	/// </summary>
	protected override void AddNamedDeleteParams(OleDbCommand cmd, DataRow row, IReadOnlyDictionary<string, Tuple<DataColumn, DataRowVersion>> mappings)
		{
		var wheres = new List<string>();

		foreach (DataColumn col in mappings
				.Where(x => x.Value.Item2 == DataRowVersion.Original)
				.Select(x => x.Value.Item1))
			{
			var val = row[col, DataRowVersion.Original];
			String rawVal = ConmverRawValue(val);
			wheres.Add(EscapeIdentifier(col.ColumnName) + "=" + rawVal);
			}

		var whereExp = String.Join(" AND ", wheres);
		// Same shape as the UPDATE's WHERE: for Id 5 and Rev 2 it yields DELETE FROM T WHERE
		// [Id]=5 AND [Rev]=2.
		cmd.CommandText = "DELETE FROM " + row.Table.TableName + " WHERE " + whereExp;
		}

	/// <summary>
	/// Turns a value into SQL literal text. DBNull and null become NULL. Strings are quoted with
	/// single quotes doubled, so it's becomes 'it''s'. DateTime values become a quoted text
	/// literal. Booleans become 1 or 0. Any other value is formatted with the invariant culture.
	/// </summary>
	String ConmverRawValue(Object val)
		{
		// Convert to DB Null
		if (val == null || val is DBNull)
			{
			// The null and DBNull test comes first, so neither value reaches the type checks or
			// Convert.ToString. NULL is written without quotes.
			return "NULL";
			}
		// Convert to string
		else if (val is String str)
			{
			return "'" + str.Replace("'", "''") + "'";
			}
		// Convert to Date Time
		else if (val is DateTime dt)
			{
			// The custom format writes no fractional seconds, so a value with milliseconds is
			// written with whole seconds only.
			return "'" + dt.ToString("yyyy-MM-dd HH:mm:ss") + "'";
			}
		// Convert to boolean
		else if (val is Boolean b)
			{
			// 1 and 0 match what GetDbType and Convert use for booleans, so literal SQL and
			// parameter values agree.
			return b ? "1" : "0";
			}

		// Anything else will just fall through and work fine
		return System.Convert.ToString(val, CultureInfo.InvariantCulture);
		}

	/// <summary>
	/// Maps a CLR type to the OLE DB type the base class uses. Boolean is the only type changed
	/// here and goes to OleDbType.Integer; every other type is left to the base mapping.
	/// </summary>
	protected override OleDbType GetDbType(Type clrType)
		{
		if (clrType == typeof(Boolean))
			{
			// Switch boolean to oleDB integer type because SQLCE doesn't have a boolean type
			return OleDbType.Integer;
			}
		else
			{
			return base.GetDbType(clrType);
			}
		}

	/// <summary>
	/// Converts a value before it is handed to the provider. True becomes the int 1 and false the
	/// int 0, matching the Integer type chosen by GetDbType. Any other value goes to the base
	/// conversion.
	/// </summary>
	protected override Object Convert(Object val)
		{
		if (val is Boolean boolVal)
			{
			return boolVal ? 1 : 0;
			}
		else
			{
			return base.Convert(val);
			}
		}

	/// <summary>
	/// Wraps a name in square brackets, so a column name with a space, such as Test Mode, becomes
	/// [Test Mode] and stays one identifier.
	/// </summary>
	protected override String EscapeIdentifier(String identifier)
		{
		return "[" + identifier + "]";
		}

	#region DB Version Stuff

	/// <summary>
	/// Composite key of site ID and revision number, used only during the 1.5 to 1.6 upgrade. As a
	/// struct with no Equals override, it relies on default value-type equality, so two instances
	/// with the same SiteId and RevNum are the same dictionary key.
	/// </summary>
	private struct SiteIdRevNum
		{
		#region Public Fields

		public readonly String SiteId;
		public readonly Int16 RevNum;

		#endregion

		public SiteIdRevNum(String siteId, Int16 revNum)
			{
			SiteId = siteId;
			RevNum = revNum;
			}
		}

	#region Current Version

	/// <summary>
	/// Returns Version2_9, the version written by the last step in EnsureDatabaseIsCurrentVersion.
	/// A new upgrade step means pointing this at the new step's target.
	/// </summary>
	public static Version CurrentVersion => Version2_9;

	#endregion

	/// <summary>
	/// Upgrades the database behind this manager's Connection in place. It passes 0 as the time
	/// zone bias and "TMPSN" as the analyzer serial number. Only the 1.4 to 1.5 step reads these
	/// two values, so they matter only for a database that starts at or below 1.4. The returned
	/// string is discarded.
	/// </summary>
	public void UpgradeDatabase()
		{
		PmLegacyDataSetManager.EnsureDatabaseIsCurrentVersion(Connection,
			0, "TMPSN");
		}

	/// <summary>
	/// Reads the stored version through the static overload, using this instance's Connection; see
	/// that overload for the 0.0 and 1.0 results.
	/// </summary>
	public Version GetDatabaseVersion()
		{
		return GetDatabaseVersion(Connection);
		}

	#region VersionHistory

	/// <summary>
	/// Runs the upgrade steps from the stored version up to CurrentVersion in one call. The steps
	/// are separate if-blocks in ascending order, not else-ifs: each finished step sets version to
	/// its target, and the next block then matches, so a 1.1 database walks through every step to
	/// 2.9. A stored 1.0 or 0.0 matches no block and is left as it is. Each step saves its target
	/// with SetDatabaseVersion right after its own statements, and no transaction wraps them. Every
	/// path that reaches the end returns "UNKNOWN".
	/// </summary>
	public static String EnsureDatabaseIsCurrentVersion(DbConnection conn,
		Int32 timeZoneBiasMinutes, String analyzerSerialNumber)
		{
		try
			{
			// A failure here does not throw; GetDatabaseVersion reports 0.0 instead, which matches
			// no step.
			Version version = GetDatabaseVersion(conn);

			// One command object is reused for nearly every statement by replacing CommandText.
			// Its readers are closed before the next statement runs on the connection.
			using (DbCommand comm = conn.CreateCommand())
				{
				QueryStringBuilder query = new QueryStringBuilder();
				Trace.WriteLine($"Database version:  {version}");

				// ======================================================
				// Version 1.1
				// ======================================================

				if (version == PmLegacyDataSetManager.Version1_1)
					{
					// Step 1.1 to 1.2 creates DataTrendFile. The statements in this and the other
					// early steps are not wrapped in try blocks, so a failure ends the whole
					// method. An InvalidOperationException is traced by the outer handler, and any
					// other exception reaches the caller. In both cases the stored version stays
					// at the last completed step.
					Trace.WriteLine($"Updataing database to version {PmLegacyDataSetManager.Version1_2}");

					// Add new dataTrendFile table
					query = new QueryStringBuilder(
						"CREATE TABLE DataTrendFile(",
						"DataTrendFile_Key BIGINT NOT NULL UNIQUE,",
						"MasterTestRecord_Key BIGINT NOT NULL,",
						"DateTime DATETIME NOT NULL,",
						"FileName NVARCHAR(256) NOT NULL,",
						"PRIMARY KEY (DataTrendFile_Key)",
						")");

					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					// upgrade database to new version.
					version = PmLegacyDataSetManager.Version1_2;
					// The version is saved right after the step, so if a later step fails, a rerun
					// starts at the failed step instead of repeating this one.
					SetDatabaseVersion(conn, version);
					}

				// ======================================================
				// Version 1.2
				// ======================================================

				if (version == PmLegacyDataSetManager.Version1_2)
					{
					// Step 1.2 to 1.3 resets the phantom load tests of two named setups to fixed
					// values and then adds a Label column. The EnergyTestMode value is the enum
					// cast to Byte and written into the text as a number.
					Trace.WriteLine($"Updataing database to version {PmLegacyDataSetManager.Version1_3}");

					// Change the Phantom load tests to use the new standard
					query = new QueryStringBuilder(
						"UPDATE PhantomLoadTest",
						"SET",
						$"EnergyTestMode = {(Byte)EnergyTestMode.KwhKh},",
						"Pulses = 10,",
						"Time = 30,",
						"Voltage = '120',",
						"EnergyDeliveredOrReceived = 'DLV'",
						"WHERE PhantomLoadSetup_Key IN (",
						@"SELECT PhantomLoadSetup_Key FROM PhantomLoadSetup WHERE Name IN ( 'ANSI 2.5 AMP FL, PF, LL', 'ANSI 5.0 AMP FL, LL, PF' )",
						")");

					comm.CommandText = query.ToString();
					// ExecuteScalar runs the UPDATE, and its return value is not used, so here it
					// acts like ExecuteNonQuery.
					comm.ExecuteScalar();

					/* TN 4793 Add Error Details for Customized Meter Tests   
					 * Add label column to meter test detail table.
					 * Actually, making it an empty string.
					 */
					query = new QueryStringBuilder(
						"ALTER TABLE MeterTestIntervalDetail ADD",
						"Label NVARCHAR(100) NOT NULL DEFAULT ''"
						);

					// NOT NULL with DEFAULT '' lets the column be added to a table that already
					// holds rows; each existing row receives the empty string.
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					// upgrade database to new version.
					version = PmLegacyDataSetManager.Version1_3;
					SetDatabaseVersion(conn, version);
					}


				// ======================================================
				// Version 1.3
				// ======================================================

				if (version == PmLegacyDataSetManager.Version1_3)
					{
					// Step 1.3 to 1.4 drops Waveform and HarmonicDetail and creates Waveform and
					// Harmonic with file name columns. Dropping discards any rows those tables
					// held; nothing is copied across.
					Trace.WriteLine($"Updataing database to version {PmLegacyDataSetManager.Version1_4}");

					// Need to delete & re-create BLOB tables
					query = new QueryStringBuilder("DROP TABLE Waveform");
					comm.CommandText = query.ToString();
					// The drop must run before the CREATE because the new table reuses the
					// Waveform name.
					comm.ExecuteNonQuery();

					// Add new wavefor file tale
					query = new QueryStringBuilder(
						"CREATE TABLE Waveform(",
						"Waveform_Key BIGINT NOT NULL UNIQUE,",
						"MasterTestRecord_Key BIGINT NOT NULL,",
						"MeterTestMaster_Key BIGINT NOT NULL,",
						"DateTime DATETIME NOT NULL,",
						"FileName NVARCHAR(256) NOT NULL,",
						"PRIMARY KEY (Waveform_Key)",
						")");

					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					// HarmonicDetail is dropped, and a table with a different name, Harmonic,
					// takes its place.
					query = new QueryStringBuilder("DROP TABLE HarmonicDetail");
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					// Add new harmonic file table
					query = new QueryStringBuilder(
						"CREATE TABLE Harmonic(",
						"Harmonic_Key BIGINT NOT NULL UNIQUE,",
						"MasterTestRecord_Key BIGINT NOT NULL,",
						"MeterTestMaster_Key BIGINT NOT NULL,",
						"DateTime DATETIME NOT NULL,",
						"FileName NVARCHAR(256) NOT NULL,",
						"PRIMARY KEY (Harmonic_Key)",
						")");

					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					// upgrade database to new version.
					version = PmLegacyDataSetManager.Version1_4;
					SetDatabaseVersion(conn, version);
					}


				// ======================================================
				// Version 1.4
				// ======================================================

				if (version == PmLegacyDataSetManager.Version1_4)
					{
					// Step 1.4 to 1.5 adds a time zone bias column and fills in missing analyzer
					// serial numbers, using the two arguments the caller supplied.
					Trace.WriteLine($"Updataing database to version {PmLegacyDataSetManager.Version1_5}");

					// Add time zone bias column
					query = new QueryStringBuilder(
						"ALTER TABLE MasterTestRecord ADD",
						$"TimeZoneBiasMinutes INT NOT NULL DEFAULT {timeZoneBiasMinutes}");

					// timeZoneBiasMinutes is written into the DEFAULT clause, so every existing
					// MasterTestRecord row gets that value. UpgradeDatabase passes 0, so through
					// it those rows get 0.
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					// Sets AnalyzerSN on rows where it is NULL or empty. It also covers rows
					// holding 'UNKNOWN', unless the new serial is itself "UNKNOWN", in which case
					// that clause becomes an empty part. Single quotes are doubled. A null serial
					// makes the ?. chain null, which the interpolation writes as nothing, giving
					// AnalyzerSN = ''. With "TMPSN" the condition covers NULL, '' and 'UNKNOWN'.
					query = new QueryStringBuilder(
						"UPDATE MasterTestRecord",
						"SET",
						$"AnalyzerSN = '{analyzerSerialNumber?.Replace("'", "''")}'",
						"WHERE (",
						"AnalyzerSN IS NULL OR AnalyzerSN = ''",
						(analyzerSerialNumber == "UNKNOWN") ? String.Empty : "OR AnalyzerSN = 'UNKNOWN'",
						")");

					comm.CommandText = query.ToString();
					comm.ExecuteScalar();

					// upgrade database to new version.
					version = PmLegacyDataSetManager.Version1_5;
					SetDatabaseVersion(conn, version);
					}

				// ======================================================
				// Version 1.5 to 1.6
				// ======================================================

				if (version == PmLegacyDataSetManager.Version1_5)
					{
					// Step 1.5 to 1.6 replaces the SiteID plus SiteRevNum link between
					// MasterTestRecord and SiteDescription with a single SiteDescription_Key. It
					// then drops SiteRevNum from both tables and moves SiteDescription's primary
					// key onto the new key.
					Trace.WriteLine($"Updataing database to version {PmLegacyDataSetManager.Version1_6}");

					// set new SiteDescription_Key key field
					query = new QueryStringBuilder(
							"ALTER TABLE MasterTestRecord ADD",
							"SiteDescription_Key BIGINT NOT NULL DEFAULT 0");

					// The new column starts at 0 for every row, and rows whose site cannot be
					// matched below keep 0.
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					// Maps each distinct site pair found in MasterTestRecord to the
					// SiteDescription key it should point at, starting at 0. Duplicate pairs in
					// the test records collapse to one entry, so each pair is updated once.
					Dictionary<SiteIdRevNum, Int64> tmp = new Dictionary<SiteIdRevNum, Int64>();
					comm.CommandText = "SELECT SiteID, SiteRevNum FROM MasterTestRecord";
					using (DbDataReader reader = comm.ExecuteReader())
						{
						while (reader.Read())
							{
							// The casts expect SiteID as a string and SiteRevNum as a 16-bit
							// integer. A NULL in either raises InvalidCastException from the cast,
							// which the outer handler does not catch.
							var key = new SiteIdRevNum(
								(String)reader["SiteID"],
								(Int16)reader["SiteRevNum"]);
							tmp[key] = 0;
							}
						// The reader is closed before the command gets new text and runs again on
						// the same connection.
						reader.Close();
						}

					// The key is cast to a 64-bit integer, so SiteDescription_Key must come back
					// as BIGINT.
					comm.CommandText = "SELECT SiteDescription_Key, SiteID, SiteRevNum FROM SiteDescription";
					using (DbDataReader reader = comm.ExecuteReader())
						{
						while (reader.Read())
							{
							var key = new SiteIdRevNum(
								(String)reader["SiteID"],
								(Int16)reader["SiteRevNum"]);
							// Only pairs already collected from MasterTestRecord are filled, so
							// site descriptions with no test records are skipped. If two site rows
							// share a pair, the one read last wins.
							if (tmp.ContainsKey(key))
								{
								tmp[key] = (Int64)reader["SiteDescription_Key"];
								}
							}
						reader.Close();
						}

					// The updates run after both readers are closed, so the connection has no open
					// reader while they execute.
					foreach (var kv in tmp)
						{
						var key = kv.Key;
						var sd_key = kv.Value;
						// A key still at 0 means no SiteDescription row matched, and the UPDATE is
						// skipped because the column already holds 0. For a pair ("A1", 3) matched
						// to key 42, the statement sets SiteDescription_Key = 42 on every record
						// with SiteID 'A1' and SiteRevNum 3.
						if (sd_key != 0)
							{
							// SiteId has its single quotes doubled; RevNum and the key are numbers
							// written directly into the text.
							String updateQuery = $"UPDATE MasterTestRecord SET SiteDescription_Key = {sd_key} WHERE SiteID = '{key.SiteId?.Replace("'", "''")}' AND SiteRevNum = {key.RevNum}";
							comm.CommandText = updateQuery;
							comm.ExecuteNonQuery();
							}
						}

					// remove obsolete fields and keys
					comm.CommandText = "ALTER TABLE MasterTestRecord DROP COLUMN SiteRevNum";
					// SiteRevNum can be dropped only now, after the copy loop, because the
					// matching above reads it from both tables.
					comm.ExecuteScalar();
					// The old primary key constraint is removed before the new one on
					// SiteDescription_Key is added, because a table holds only one primary key.
					// SiteDescription's own SiteRevNum column is dropped after that.
					comm.CommandText = "ALTER TABLE SiteDescription DROP CONSTRAINT PK_tblSite";
					comm.ExecuteScalar();
					comm.CommandText = "ALTER TABLE SiteDescription ADD CONSTRAINT PK_SiteDescription PRIMARY KEY ( SiteDescription_Key )";
					comm.ExecuteScalar();
					comm.CommandText = "ALTER TABLE SiteDescription DROP COLUMN SiteRevNum";
					comm.ExecuteScalar();

					// Additonal fields for the new conenction view
					comm.CommandText = "ALTER TABLE BasicTestData ADD COLUMN ConnectionView BIT NOT NULL DEFAULT 0";
					// The new BIT column gets 0 in every existing BasicTestData row.
					comm.ExecuteScalar();

					// upgrade database to new version.
					version = PmLegacyDataSetManager.Version1_6;
					SetDatabaseVersion(conn, version);
					}

				// ===========================================
				// Version 1.6 to 1.7  added 11 UTS fields
				// ===========================================
				if (version == PmLegacyDataSetManager.Version1_6)
					{
					// Step 1.6 to 1.7 makes CatalogNumber required in four tables and adds a site
					// telephone column and fifteen UTS columns to MasterTestRecord.
					Trace.WriteLine($"Updataing database to version {PmLegacyDataSetManager.Version1_7}");

					foreach (var table in new[] { "AMR", "CT", "Meter", "PT" })
						{
						// NULLs are replaced with '' first, because the ALTER to NOT NULL that
						// follows would fail while any row still held NULL.
						comm.CommandText = $"UPDATE {table} SET CatalogNumber = '' WHERE CatalogNumber IS NULL";
						comm.ExecuteScalar();

						// The same ALTER also sets the column to NVARCHAR(50).
						comm.CommandText = $"ALTER TABLE {table} ALTER COLUMN CatalogNumber NVARCHAR(50) NOT NULL";
						comm.ExecuteScalar();
						}

					query = new QueryStringBuilder(
						"ALTER TABLE SiteDescription ADD",
						"Telephone NVARCHAR(50) NOT NULL DEFAULT ''"
						);
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					// Fifteen columns, three for each of five groups numbered 11 to 53, are added
					// in one ALTER, and each existing row gets '' in all of them.
					query = new QueryStringBuilder(
						"ALTER TABLE MasterTestRecord ADD",
						"UTS11 NVARCHAR(50) NOT NULL DEFAULT '',",
						"UTS12 NVARCHAR(50) NOT NULL DEFAULT '',",
						"UTS13 NVARCHAR(50) NOT NULL DEFAULT '',",
						"UTS21 NVARCHAR(50) NOT NULL DEFAULT '',",
						"UTS22 NVARCHAR(50) NOT NULL DEFAULT '',",
						"UTS23 NVARCHAR(50) NOT NULL DEFAULT '',",
						"UTS31 NVARCHAR(50) NOT NULL DEFAULT '',",
						"UTS32 NVARCHAR(50) NOT NULL DEFAULT '',",
						"UTS33 NVARCHAR(50) NOT NULL DEFAULT '',",
						"UTS41 NVARCHAR(50) NOT NULL DEFAULT '',",
						"UTS42 NVARCHAR(50) NOT NULL DEFAULT '',",
						"UTS43 NVARCHAR(50) NOT NULL DEFAULT '',",
						"UTS51 NVARCHAR(50) NOT NULL DEFAULT '',",
						"UTS52 NVARCHAR(50) NOT NULL DEFAULT '',",
						"UTS53 NVARCHAR(50) NOT NULL DEFAULT ''");
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					// version 1.7
					version = PmLegacyDataSetManager.Version1_7;
					SetDatabaseVersion(conn, version);
					}

				// Step 1.7 to 1.8 only creates the CalibrationVerificationFile table.
				if (version == PmLegacyDataSetManager.Version1_7)
					{
					Trace.WriteLine($"Updataing database to version {PmLegacyDataSetManager.Version1_8}");

					query = new QueryStringBuilder(
						"CREATE TABLE CalibrationVerificationFile(",
						"CalibrationVerificationFile_Key BIGINT NOT NULL UNIQUE,",
						"DateTime DATETIME NOT NULL,",
						"TestMode NVARCHAR(10) NOT NULL,",
						"FileName NVARCHAR(256) NOT NULL,",
						"PRIMARY KEY (CalibrationVerificationFile_Key)",
						")");

					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					// version 1.8
					version = PmLegacyDataSetManager.Version1_8;
					SetDatabaseVersion(conn, version);
					}

				// =============================================
				// Version 1.8 to 1.9   increase field widths 11 UTS fields
				// =============================================
				if (version == PmLegacyDataSetManager.Version1_8)
					{
					// Step 1.8 to 1.9 redefines Comment and the fifteen UTS columns from the
					// previous step, one ALTER COLUMN per column. It then adds UTS61 through
					// UTS203 and two MeterTestMaster columns.
					Trace.WriteLine($"Updataing database to version {PmLegacyDataSetManager.Version1_9}");

					query = new QueryStringBuilder(
						"ALTER TABLE MasterTestRecord ALTER COLUMN",
						"Comment NVARCHAR(2000)");
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					// UTS11 through UTS53 are each set to NVARCHAR(32), the same size the UTS61 to
					// UTS203 columns below receive.
					query = new QueryStringBuilder(
						"ALTER TABLE MasterTestRecord ALTER COLUMN",
						"UTS11 NVARCHAR(32)");
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					query = new QueryStringBuilder(
						"ALTER TABLE MasterTestRecord ALTER COLUMN",
						"UTS12 NVARCHAR(32)");
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					query = new QueryStringBuilder(
						"ALTER TABLE MasterTestRecord ALTER COLUMN",
						"UTS13 NVARCHAR(32)");
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					query = new QueryStringBuilder(
						"ALTER TABLE MasterTestRecord ALTER COLUMN",
						"UTS21 NVARCHAR(32)");
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					query = new QueryStringBuilder(
						"ALTER TABLE MasterTestRecord ALTER COLUMN",
						"UTS22 NVARCHAR(32)");
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					query = new QueryStringBuilder(
						"ALTER TABLE MasterTestRecord ALTER COLUMN",
						"UTS23 NVARCHAR(32)");
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					query = new QueryStringBuilder(
						"ALTER TABLE MasterTestRecord ALTER COLUMN",
						"UTS31 NVARCHAR(32)");
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					query = new QueryStringBuilder(
						"ALTER TABLE MasterTestRecord ALTER COLUMN",
						"UTS32 NVARCHAR(32)");
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					query = new QueryStringBuilder(
						"ALTER TABLE MasterTestRecord ALTER COLUMN",
						"UTS33 NVARCHAR(32)");
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					query = new QueryStringBuilder(
						"ALTER TABLE MasterTestRecord ALTER COLUMN",
						"UTS41 NVARCHAR(32)");
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					query = new QueryStringBuilder(
						"ALTER TABLE MasterTestRecord ALTER COLUMN",
						"UTS42 NVARCHAR(32)");
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					query = new QueryStringBuilder(
						"ALTER TABLE MasterTestRecord ALTER COLUMN",
						"UTS43 NVARCHAR(32)");
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					query = new QueryStringBuilder(
						"ALTER TABLE MasterTestRecord ALTER COLUMN",
						"UTS51 NVARCHAR(32)");
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					query = new QueryStringBuilder(
						"ALTER TABLE MasterTestRecord ALTER COLUMN",
						"UTS52 NVARCHAR(32)");
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					query = new QueryStringBuilder(
						"ALTER TABLE MasterTestRecord ALTER COLUMN",
						"UTS53 NVARCHAR(32)");
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					// add 45 more to 60
					query = new QueryStringBuilder(
						"ALTER TABLE MasterTestRecord ADD",
						"UTS61 NVARCHAR(32) NULL,",
						"UTS62 NVARCHAR(32) NULL,",
						"UTS63 NVARCHAR(32) NULL,",
						"UTS71 NVARCHAR(32) NULL,",
						"UTS72 NVARCHAR(32) NULL,",
						"UTS73 NVARCHAR(32) NULL,",
						"UTS81 NVARCHAR(32) NULL,",
						"UTS82 NVARCHAR(32) NULL,",
						"UTS83 NVARCHAR(32) NULL,",
						"UTS91 NVARCHAR(32) NULL,",
						"UTS92 NVARCHAR(32) NULL,",
						"UTS93 NVARCHAR(32) NULL,",
						"UTS101 NVARCHAR(32) NULL,",
						"UTS102 NVARCHAR(32) NULL,",
						"UTS103 NVARCHAR(32) NULL,",
						"UTS111 NVARCHAR(32) NULL,",
						"UTS112 NVARCHAR(32) NULL,",
						"UTS113 NVARCHAR(32) NULL,",
						"UTS121 NVARCHAR(32) NULL,",
						"UTS122 NVARCHAR(32) NULL,",
						"UTS123 NVARCHAR(32) NULL,",
						"UTS131 NVARCHAR(32) NULL,",
						"UTS132 NVARCHAR(32) NULL,",
						"UTS133 NVARCHAR(32) NULL,",
						"UTS141 NVARCHAR(32) NULL,",
						"UTS142 NVARCHAR(32) NULL,",
						"UTS143 NVARCHAR(32) NULL,",
						"UTS151 NVARCHAR(32) NULL,",
						"UTS152 NVARCHAR(32) NULL,",
						"UTS153 NVARCHAR(32) NULL,",
						"UTS161 NVARCHAR(32) NULL,",
						"UTS162 NVARCHAR(32) NULL,",
						"UTS163 NVARCHAR(32) NULL,",
						"UTS171 NVARCHAR(32) NULL,",
						"UTS172 NVARCHAR(32) NULL,",
						"UTS173 NVARCHAR(32) NULL,",
						"UTS181 NVARCHAR(32) NULL,",
						"UTS182 NVARCHAR(32) NULL,",
						"UTS183 NVARCHAR(32) NULL,",
						"UTS191 NVARCHAR(32) NULL,",
						"UTS192 NVARCHAR(32) NULL,",
						"UTS193 NVARCHAR(32) NULL,",
						"UTS201 NVARCHAR(32) NULL,",
						"UTS202 NVARCHAR(32) NULL,",
						"UTS203 NVARCHAR(32) NULL");
					// The 45 new UTS columns are nullable with no default, so existing rows hold
					// NULL in them, unlike UTS11 to UTS53, which default to ''.
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					// new column to meter test master
					query = new QueryStringBuilder(
						"ALTER TABLE MeterTestMaster ADD COLUMN",
						"DemandIntervalInMinutes INT NOT NULL DEFAULT 5"
						);
					// DemandIntervalInMinutes defaults to 5 for existing rows, and
					// UseInternalPulser below defaults to 0.
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					query = new QueryStringBuilder(
						"ALTER TABLE MeterTestMaster ADD COLUMN",
						"UseInternalPulser INT NOT NULL DEFAULT 0"
						);
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					// version 1.9
					version = PmLegacyDataSetManager.Version1_9;
					SetDatabaseVersion(conn, version);
					}

				// =============================================
				// Version 1.9 to 1.10   Custom fields 3-60 for Site
				// =============================================
				if (version == PmLegacyDataSetManager.Version1_9)
					{
					// Step 1.9 to 1.10 adds CustomField3 through CustomField60 to SiteDescription
					// in one statement: 58 nullable NVARCHAR(30) columns.
					Trace.WriteLine($"Updataing database to version {PmLegacyDataSetManager.Version1_10}");

					query = new QueryStringBuilder(
						"ALTER TABLE SiteDescription ADD",
						"CustomField3 NVARCHAR(30),",
						"CustomField4 NVARCHAR(30),",
						"CustomField5 NVARCHAR(30),",
						"CustomField6 NVARCHAR(30),",
						"CustomField7 NVARCHAR(30),",
						"CustomField8 NVARCHAR(30),",
						"CustomField9 NVARCHAR(30),",
						"CustomField10 NVARCHAR(30),",
						"CustomField11 NVARCHAR(30),",
						"CustomField12 NVARCHAR(30),",
						"CustomField13 NVARCHAR(30),",
						"CustomField14 NVARCHAR(30),",
						"CustomField15 NVARCHAR(30),",
						"CustomField16 NVARCHAR(30),",
						"CustomField17 NVARCHAR(30),",
						"CustomField18 NVARCHAR(30),",
						"CustomField19 NVARCHAR(30),",
						"CustomField20 NVARCHAR(30),",
						"CustomField21 NVARCHAR(30),",
						"CustomField22 NVARCHAR(30),",
						"CustomField23 NVARCHAR(30),",
						"CustomField24 NVARCHAR(30),",
						"CustomField25 NVARCHAR(30),",
						"CustomField26 NVARCHAR(30),",
						"CustomField27 NVARCHAR(30),",
						"CustomField28 NVARCHAR(30),",
						"CustomField29 NVARCHAR(30),",
						"CustomField30 NVARCHAR(30),",
						"CustomField31 NVARCHAR(30),",
						"CustomField32 NVARCHAR(30),",
						"CustomField33 NVARCHAR(30),",
						"CustomField34 NVARCHAR(30),",
						"CustomField35 NVARCHAR(30),",
						"CustomField36 NVARCHAR(30),",
						"CustomField37 NVARCHAR(30),",
						"CustomField38 NVARCHAR(30),",
						"CustomField39 NVARCHAR(30),",
						"CustomField40 NVARCHAR(30),",
						"CustomField41 NVARCHAR(30),",
						"CustomField42 NVARCHAR(30),",
						"CustomField43 NVARCHAR(30),",
						"CustomField44 NVARCHAR(30),",
						"CustomField45 NVARCHAR(30),",
						"CustomField46 NVARCHAR(30),",
						"CustomField47 NVARCHAR(30),",
						"CustomField48 NVARCHAR(30),",
						"CustomField49 NVARCHAR(30),",
						"CustomField50 NVARCHAR(30),",
						"CustomField51 NVARCHAR(30),",
						"CustomField52 NVARCHAR(30),",
						"CustomField53 NVARCHAR(30),",
						"CustomField54 NVARCHAR(30),",
						"CustomField55 NVARCHAR(30),",
						"CustomField56 NVARCHAR(30),",
						"CustomField57 NVARCHAR(30),",
						"CustomField58 NVARCHAR(30),",
						"CustomField59 NVARCHAR(30),",
						"CustomField60 NVARCHAR(30)"
						);
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					// version 1.10
					version = PmLegacyDataSetManager.Version1_10;
					SetDatabaseVersion(conn, version);
					}

				// =============================================
				// Version 1.10 to 1.11	Support for the 4DL and 4D Switchboard meters
				// =============================================
				if (version == PmLegacyDataSetManager.Version1_10)
					{
					// Step 1.10 to 1.11 adds four Meter columns, then rebuilds the constraints on
					// LoadTypeCodes so that Code becomes its unique primary key.
					Trace.WriteLine($"Updataing database to version {PmLegacyDataSetManager.Version1_11}");


					//---------------------------------------------
					//Add these fields to the meter table
					query = new QueryStringBuilder(
						"ALTER TABLE Meter ADD COLUMN",
						"Imax REAL DEFAULT 0"
						);
					// Each of the four Meter columns is added by its own statement and allows
					// NULL.
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					query = new QueryStringBuilder(
						"ALTER TABLE Meter ADD COLUMN",
						"I_n REAL DEFAULT 0"
						);
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					query = new QueryStringBuilder(
						"ALTER TABLE Meter ADD COLUMN",
						"Ist REAL DEFAULT 0"
						);
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					query = new QueryStringBuilder(
						"ALTER TABLE Meter ADD COLUMN",
						"Style INT DEFAULT 0"
						);
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					//---------------------------------------------
					//Constraints were not set up right when the table was created.  Ran into problems with not being able to edit
					//and falsly raising Constraint errors.
					String loadTypeIdxQuery = String.Empty;
					// There is room for exactly two index names. More than two rows make the
					// assignment throw IndexOutOfRangeException. Fewer rows leave a slot null, and
					// the DROP text below then ends with an empty name.
					string[] loadTypeIdxName = new String[2];

					loadTypeIdxQuery = "SELECT * FROM INFORMATION_SCHEMA.INDEXES WHERE TABLE_NAME='LoadTypeCodes'";
					// This second command is used only for reading the index names. It is
					// disposed when this step's block ends.
					using DbCommand dbComm2 = conn.CreateCommand();
					dbComm2.CommandText = loadTypeIdxQuery;

					// Reads every index row for LoadTypeCodes from the schema view and keeps
					// INDEX_NAME in read order. Both drops below depend on these names, so this
					// read must come before them.
					using (DbDataReader reader = dbComm2.ExecuteReader())
						{
						Int32 loopCount = 0;
						while (reader.Read())
							{
							loadTypeIdxName[loopCount] = (string)reader["INDEX_NAME"];
							loopCount++;
							}
						}
					// Both constraints are dropped before Code is altered, so they do not block
					// the column change.
					query = new QueryStringBuilder(
						"ALTER TABLE LoadTypeCodes",
						("DROP CONSTRAINT " + loadTypeIdxName[0])
						);
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					query = new QueryStringBuilder(
						"ALTER TABLE LoadTypeCodes",
						("DROP CONSTRAINT " + loadTypeIdxName[1])
						);
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					// Code is made NOT NULL before the primary key is added, since a primary key
					// column cannot allow NULL.
					query = new QueryStringBuilder(
						"ALTER TABLE LoadTypeCodes ALTER COLUMN",
						"Code NVARCHAR(10) NOT NULL"
						);
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					// UNIQUE and PRIMARY KEY are added as two separate constraints on the same
					// column.
					query = new QueryStringBuilder(
						"ALTER TABLE LoadTypeCodes",
						"ADD UNIQUE (Code)"
						);
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					query = new QueryStringBuilder(
						"ALTER TABLE LoadTypeCodes",
						"ADD PRIMARY KEY (Code)"
						);
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					// version 1.11
					version = PmLegacyDataSetManager.Version1_11;
					SetDatabaseVersion(conn, version);
					}

				// =============================================
				// Version 1.11 to 1.12	Support for new meter current classes (400, 480, 600) and new Meter Form codes (2K, 12K, 14K, 15K, 16K)
				// =============================================
				if (version == PmLegacyDataSetManager.Version1_11)
					{
					// Step 1.11 to 1.12 adds three current class rows and five meter form rows,
					// then creates the UserFieldNames and UtsFieldNames tables.
					Trace.WriteLine($"Updataing database to version {PmLegacyDataSetManager.Version1_12}");
					// The data set can potentially fail on the new test codes because we will strongly type dataSet information later on.
					// For the customer who does switchboard testing, it will be an unfortunate, but small, hinderance.  He'll have to go to Site Description
					// to get it back up and running.
					// To try to mitigate the problem, we won't check the return value of the statements for the new load conditions.
					try
						{
						// Each insert has its own try with an empty catch, so a failing row is
						// skipped silently and the next insert still runs.
						query = new QueryStringBuilder(
							"INSERT INTO MeterCurrentClass ",
							"VALUES (400)"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();
						}
					catch
						{ }
					try
						{
						query = new QueryStringBuilder(
							"INSERT INTO MeterCurrentClass ",
							"VALUES (480)"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();
						}
					catch
						{ }
					try
						{
						query = new QueryStringBuilder(
							"INSERT INTO MeterCurrentClass ",
							"VALUES (600)"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();
						}
					catch
						{ }
					try
						{
						// MeterForm values are positional, so they must follow the table's column
						// order. In each row the two leading values after the form code are
						// numbers, and the value after them is quoted text.
						query = new QueryStringBuilder(
							"INSERT INTO MeterForm",
							"VALUES ('2K', 1,2,'3','' ,'' , 1,'1/6/2020 0:00', '')"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();
						}
					catch
						{ }
					try
						{
						query = new QueryStringBuilder(
							"INSERT INTO MeterForm",
							"VALUES ('12K', 2,2,'3','' ,'' , 1,'1/6/2020 0:00', '')"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();
						}
					catch
						{ }
					try
						{
						query = new QueryStringBuilder(
							"INSERT INTO MeterForm",
							"VALUES ('14K', 2,3,'4W','' ,'' , 1,'1/6/2021 0:00', '')"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();
						}
					catch
						{ }
					try
						{
						query = new QueryStringBuilder(
							"INSERT INTO MeterForm",
							"VALUES ('15K', 2,3,'4D','' ,'' , 1,'1/6/2020 0:00', '')"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();
						}
					catch
						{ }
					try
						{
						query = new QueryStringBuilder(
							"INSERT INTO MeterForm",
							"VALUES ('16K', 3,3,'4W','' ,'' , 1,'1/6/2020 0:00', '')"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();
						}
					catch
						{ }

					// TN 5356 Personalize Columns Report
					// Create the UserFieldNames table
					query = new QueryStringBuilder(
						"CREATE TABLE UserFieldNames",
						"(",
						"UserField1Name nvarchar(32),",
						"UserField2Name nvarchar(32),",
						"UserField3Name nvarchar(32),",
						"UserField4Name nvarchar(32),",
						"UserField5Name nvarchar(32),",
						"UserField6Name nvarchar(32),",
						"UserField7Name nvarchar(32),",
						"UserField8Name nvarchar(32),",
						"UserField9Name nvarchar(32),",
						"UserField10Name nvarchar(32),",
						"UserField11Name nvarchar(32),",
						"UserField12Name nvarchar(32),",
						"UserField13Name nvarchar(32),",
						"UserField14Name nvarchar(32),",
						"UserField15Name nvarchar(32),",
						"UserField16Name nvarchar(32),",
						"UserField17Name nvarchar(32),",
						"UserField18Name nvarchar(32),",
						"UserField19Name nvarchar(32),",
						"UserField20Name nvarchar(32),",
						"UserField21Name nvarchar(32),",
						"UserField22Name nvarchar(32),",
						"UserField23Name nvarchar(32),",
						"UserField24Name nvarchar(32),",
						"UserField25Name nvarchar(32),",
						"UserField26Name nvarchar(32),",
						"UserField27Name nvarchar(32),",
						"UserField28Name nvarchar(32),",
						"UserField29Name nvarchar(32),",
						"UserField30Name nvarchar(32),",
						"UserField31Name nvarchar(32),",
						"UserField32Name nvarchar(32),",
						"UserField33Name nvarchar(32),",
						"UserField34Name nvarchar(32),",
						"UserField35Name nvarchar(32),",
						"UserField36Name nvarchar(32),",
						"UserField37Name nvarchar(32),",
						"UserField38Name nvarchar(32),",
						"UserField39Name nvarchar(32),",
						"UserField40Name nvarchar(32),",
						"UserField41Name nvarchar(32),",
						"UserField42Name nvarchar(32),",
						"UserField43Name nvarchar(32),",
						"UserField44Name nvarchar(32),",
						"UserField45Name nvarchar(32),",
						"UserField46Name nvarchar(32),",
						"UserField47Name nvarchar(32),",
						"UserField48Name nvarchar(32),",
						"UserField49Name nvarchar(32),",
						"UserField50Name nvarchar(32),",
						"UserField51Name nvarchar(32),",
						"UserField52Name nvarchar(32),",
						"UserField53Name nvarchar(32),",
						"UserField54Name nvarchar(32),",
						"UserField55Name nvarchar(32),",
						"UserField56Name nvarchar(32),",
						"UserField57Name nvarchar(32),",
						"UserField58Name nvarchar(32),",
						"UserField59Name nvarchar(32),",
						"UserField60Name nvarchar(32)",
						")"
						);
					// Unlike the inserts above, the two CREATE TABLE statements are not guarded,
					// so either one failing ends the upgrade with the stored version still at
					// 1.11. UserFieldNames holds sixty nullable name columns and no key.
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					// Create the UtsFieldNames table
					query = new QueryStringBuilder(
						"CREATE TABLE UtsFieldNames",
						"(",
						"UtsField11Name nvarchar(32),",
						"UtsField12Name nvarchar(32),",
						"UtsField13Name nvarchar(32),",
						"UtsField21Name nvarchar(32),",
						"UtsField22Name nvarchar(32),",
						"UtsField23Name nvarchar(32),",
						"UtsField31Name nvarchar(32),",
						"UtsField32Name nvarchar(32),",
						"UtsField33Name nvarchar(32),",
						"UtsField41Name nvarchar(32),",
						"UtsField42Name nvarchar(32),",
						"UtsField43Name nvarchar(32),",
						"UtsField51Name nvarchar(32),",
						"UtsField52Name nvarchar(32),",
						"UtsField53Name nvarchar(32),",
						"UtsField61Name nvarchar(32),",
						"UtsField62Name nvarchar(32),",
						"UtsField63Name nvarchar(32),",
						"UtsField71Name nvarchar(32),",
						"UtsField72Name nvarchar(32),",
						"UtsField73Name nvarchar(32),",
						"UtsField81Name nvarchar(32),",
						"UtsField82Name nvarchar(32),",
						"UtsField83Name nvarchar(32),",
						"UtsField91Name nvarchar(32),",
						"UtsField92Name nvarchar(32),",
						"UtsField93Name nvarchar(32),",
						"UtsField101Name nvarchar(32),",
						"UtsField102Name nvarchar(32),",
						"UtsField103Name nvarchar(32),",
						"UtsField111Name nvarchar(32),",
						"UtsField112Name nvarchar(32),",
						"UtsField113Name nvarchar(32),",
						"UtsField121Name nvarchar(32),",
						"UtsField122Name nvarchar(32),",
						"UtsField123Name nvarchar(32),",
						"UtsField131Name nvarchar(32),",
						"UtsField132Name nvarchar(32),",
						"UtsField133Name nvarchar(32),",
						"UtsField141Name nvarchar(32),",
						"UtsField142Name nvarchar(32),",
						"UtsField143Name nvarchar(32),",
						"UtsField151Name nvarchar(32),",
						"UtsField152Name nvarchar(32),",
						"UtsField153Name nvarchar(32),",
						"UtsField161Name nvarchar(32),",
						"UtsField162Name nvarchar(32),",
						"UtsField163Name nvarchar(32),",
						"UtsField171Name nvarchar(32),",
						"UtsField172Name nvarchar(32),",
						"UtsField173Name nvarchar(32),",
						"UtsField181Name nvarchar(32),",
						"UtsField182Name nvarchar(32),",
						"UtsField183Name nvarchar(32),",
						"UtsField191Name nvarchar(32),",
						"UtsField192Name nvarchar(32),",
						"UtsField193Name nvarchar(32),",
						"UtsField201Name nvarchar(32),",
						"UtsField202Name nvarchar(32),",
						"UtsField203Name nvarchar(32)",
						")"
						);
					// UtsFieldNames has sixty name columns, one for each UTS column in
					// MasterTestRecord from UTS11 to UTS203.
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					// version 1.12
					version = PmLegacyDataSetManager.Version1_12;
					SetDatabaseVersion(conn, version);
					}

				// =============================================
				// Version 1.12 to 2.0	Support for MI-4100 connections
				// =============================================
				if (version == PmLegacyDataSetManager.Version1_12 ||
					version == PmLegacyDataSetManager.Version1_13)
					{
					// The step to 2.0 is reached from 1.12 and also from a stored 1.13, which has
					// no step of its own here. It creates the component test, standard, probe,
					// standard test, phantom demand and service definition tables, and adds pulse
					// and service columns.
					Trace.WriteLine($"Updataing database to version {PmLegacyDataSetManager.Version2_0}");

					// ComponentTestRecord repeats the test header columns of MasterTestRecord,
					// with UTS fields for the first five groups only. Its TimeZoneBiasMinutes
					// defaults to a fixed 300, not to the caller's argument.
					query = new QueryStringBuilder(
						"CREATE TABLE ComponentTestRecord (",
						"ComponentTestRecord_Key BIGINT NOT NULL UNIQUE,",
						"TechName NVARCHAR(32) NOT NULL,",
						"Comment NVARCHAR(2000),",
						"AnalyzerSN NVARCHAR(12) NOT NULL,",
						"CalibrationDate DATETIME NOT NULL,",
						"Created DATETIME NOT NULL,",
						"TimeZoneBiasMinutes INT NOT NULL DEFAULT 300,",
						"UTS11 NVARCHAR(32) NOT NULL DEFAULT '',",
						"UTS12 NVARCHAR(32) NOT NULL DEFAULT '',",
						"UTS13 NVARCHAR(32) NOT NULL DEFAULT '',",
						"UTS21 NVARCHAR(32) NOT NULL DEFAULT '',",
						"UTS22 NVARCHAR(32) NOT NULL DEFAULT '',",
						"UTS23 NVARCHAR(32) NOT NULL DEFAULT '',",
						"UTS31 NVARCHAR(32) NOT NULL DEFAULT '',",
						"UTS32 NVARCHAR(32) NOT NULL DEFAULT '',",
						"UTS33 NVARCHAR(32) NOT NULL DEFAULT '',",
						"UTS41 NVARCHAR(32) NOT NULL DEFAULT '',",
						"UTS42 NVARCHAR(32) NOT NULL DEFAULT '',",
						"UTS43 NVARCHAR(32) NOT NULL DEFAULT '',",
						"TestDate DATETIME,",
						"CompSN NVARCHAR(20) NOT NULL DEFAULT '',",
						"Kt REAL,",
						"CompCustSN NVARCHAR(50),",
						"ComponentKey BIGINT NOT NULL,",
						"ComponentType INT NOT NULL,",
						"ServiceTypeFileName NVARCHAR(32),",
						"PRIMARY KEY (ComponentTestRecord_Key)",
						")"
						);
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					// Standard and Probe share the same column layout apart from their key names.
					query = new QueryStringBuilder(
						"CREATE TABLE Standard (",
						"Standard_Key BIGINT NOT NULL UNIQUE, ",
						"Manufacturer NVARCHAR(32),",
						"Model NVARCHAR(16),",
						"AccuracyClass REAL,",
						"Kt REAL,",
						"Enabled BIT,",
						"LastModified DATETIME,",
						"PRIMARY KEY (Standard_Key)",
						")"
						);
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					query = new QueryStringBuilder(
						"CREATE TABLE Probe (",
						"Probe_Key BIGINT NOT NULL UNIQUE,",
						"Manufacturer NVARCHAR(32), ",
						"Model NVARCHAR(16), ",
						"AccuracyClass REAL, ",
						"Kt REAL,",
						"Enabled BIT,",
						"LastModified DATETIME,",
						"PRIMARY KEY (Probe_Key)",
						")"
						);
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					query = new QueryStringBuilder(
						"CREATE TABLE StandardTestMaster (",
						"StandardTestMaster_Key BIGINT NOT NULL UNIQUE,",
						"MasterTestRecord_Key BIGINT NOT NULL,",
						"TestDate DATETIME NOT NULL,",
						"Phase INT,",
						"TestMode INT,",
						"TestTime FLOAT,",
						"ExternalStandard FLOAT,",
						"ReferenceStandard FLOAT,",
						"PRIMARY KEY (StandardTestMaster_Key)",
						")"
						);
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					// Each of three pulse inputs gets a phase, a mode and a value column in
					// BasicTestData.
					query = new QueryStringBuilder(
						"ALTER TABLE BasicTestData ADD",
						"EXTPULSE1Phase INT,",
						"EXTPULSE1Mode INT,",
						"EXTPULSE1Value FLOAT,",
						"EXTPULSE2Phase INT,",
						"EXTPULSE2Mode INT,",
						"EXTPULSE2Value FLOAT,",
						"EXTPULSE3Phase INT,",
						"EXTPULSE3Mode INT,",
						"EXTPULSE3Value FLOAT");
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					//---------------------------------------------
					//Setup Meter Services
					query = new QueryStringBuilder(
						"ALTER TABLE SiteDescription ADD",
						"InternallyAltered BIT DEFAULT 0,",
						"Service NVARCHAR(30),",
						"MeterForm NVARCHAR(6)");
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					// TN 6322
					query = new QueryStringBuilder(
					   "CREATE TABLE PhantomLoadDemandTestMaster  (",
					   "PhantomLoadDemandTestMaster_Key BIGINT NOT NULL UNIQUE,",
					   "MasterTestRecord_Key BIGINT NOT NULL,",
					   "Mode NVARCHAR(5),",
					   "DemandInterval INT,",
					   "TestAmps FLOAT,",
					   "ActualDemand FLOAT,",
					   "MeterDemand FLOAT,",
					   "DateTime DATETIME NOT NULL,",
					   "PRIMARY KEY (PhantomLoadDemandTestMaster_Key)",
					   ")"
					   );
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					query = new QueryStringBuilder(
					   "CREATE TABLE MeterServiceDefinition (",
					   "MeterServiceDefinition_Key BIGINT NOT NULL UNIQUE,",
					   "Service NVARCHAR(30) NOT NULL,",
					   "FileName NVARCHAR(10) NOT NULL,",
					   "MeterForm NVARCHAR(6),",
					   "PRIMARY KEY (MeterServiceDefinition_Key)",
					   ")"
					   );
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					// version 2.0
					version = PmLegacyDataSetManager.Version2_0;
					SetDatabaseVersion(conn, version);
					}

				// =============================================
				// Version 2.0 to 2.1	Support for MI-4100 connections
				// =============================================
				if (version == PmLegacyDataSetManager.Version2_0)
					{
					// Step 2.0 to 2.1 creates ComponentTypeCodes, a table without a key, and fills
					// it with five codes numbered 1 to 5.
					Trace.WriteLine($"Updataing database to version {PmLegacyDataSetManager.Version2_1}");

					query = new QueryStringBuilder(
						"CREATE TABLE ComponentTypeCodes (",
						"Code int NOT NULL,",
						"Description nvarchar(64) NOT NULL",
						")"
						);

					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					// Each code row is inserted separately. Unlike the 1.11 step, there is no try
					// around each insert, so a failed insert ends the upgrade before the version
					// is saved.
					query = new QueryStringBuilder(
						"INSERT INTO ComponentTypeCodes",
						"VALUES( 1, 'Meter' )"
						);
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					query = new QueryStringBuilder(
						"INSERT INTO ComponentTypeCodes",
						"VALUES( 2, 'CT' )"
						);
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					query = new QueryStringBuilder(
						"INSERT INTO ComponentTypeCodes",
						"VALUES( 3, 'PT' )"
						);
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					query = new QueryStringBuilder(
						"INSERT INTO ComponentTypeCodes",
						"VALUES( 4, 'Standard' )"
						);
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					query = new QueryStringBuilder(
						"INSERT INTO ComponentTypeCodes",
						"VALUES( 5, 'Probe' )"
						);
					comm.CommandText = query.ToString();
					comm.ExecuteNonQuery();

					// version 2.1
					version = PmLegacyDataSetManager.Version2_1;
					SetDatabaseVersion(conn, version);
					}

				// =============================================
				// Version 2.1 to 2.2	Support for New IEC tests
				// =============================================
				if (version == PmLegacyDataSetManager.Version2_1)
					{
					// Step 2.1 to 2.2 runs all its statements in a single try with an empty catch.
					// The first failure silently skips the remaining statements, and the version
					// is still saved as 2.2.
					Trace.WriteLine($"Updataing database to version {PmLegacyDataSetManager.Version2_2}");

					try
						{
						query = new QueryStringBuilder(
						   "CREATE TABLE Transducer(",
						   "Transducer_Key BIGINT NOT NULL UNIQUE,",
						   "Manufacturer NVARCHAR(32), ",
						   "ServiceTypeFileName NVARCHAR(32), ",
						   "Model NVARCHAR(16), ",
						   "InputType NVARCHAR(5), ",
						   "OutputType NVARCHAR(5), ",
						   "InputMin REAL, ",
						   "InputMax REAL,",
						   "OutputMin REAL, ",
						   "OutputMax REAL,",
						   "TestVoltage REAL,",
						   "LastModified DATETIME,",
						   "Enabled BIT DEFAULT 1,",
						   "PRIMARY KEY (Transducer_Key)",
						   ")"
						   );
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						// The seed transducer row is positional. Its LastModified value is
						// DateTime.Now formatted with the current culture and quoted as text, so
						// the database must parse that culture's date format.
						query = new QueryStringBuilder(
						   "INSERT INTO Transducer",
						   $"VALUES( 1, 'None', 'S000F09.SRV', 'Default', 'I', 'V', 0, 5, 0, 120, 120, '{DateTime.Now.ToString()}', 1 )"
						   );
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
						   "CREATE TABLE TransducerTestMaster(",
						   "TransducerTestMaster_Key BIGINT NOT NULL UNIQUE,",
						   "MasterTestRecord_Key BIGINT NOT NULL,",
						   "InputType NVARCHAR(5),",
						   "OutputType NVARCHAR(5),",
						   "InputMin REAL,",
						   "InputMax REAL,",
						   "OutputMin REAL,",
						   "OutputMax REAL,",
						   "TestVoltage REAL,",
						   "DateTime DATETIME,",
						   "TransducerMeasured REAL,",
						   "PowermasterMeasured REAL,",
						   "Registration REAL,",
						   "Error REAL,",
						   "PRIMARY KEY (TransducerTestMaster_Key)",
						   ")"
						   );
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
						   "ALTER TABLE PhantomLoadTest ADD",
						   "MeterTestErrorLimits FLOAT"
						   );
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
						   "ALTER TABLE MeterTestIntervalDetail ADD",
						   "Passed SMALLINT"
						   );
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE CTTestDetail ADD",
							"Ohms FLOAT"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
						   "CREATE TABLE RegisterTestMaster (",
						   "RegisterTestMaster_Key BIGINT NOT NULL UNIQUE,",
						   "MasterTestRecord_Key BIGINT NOT NULL,",
						   "Mode INT NOT NULL,",
						   "TestAmps REAL NOT NULL,",
						   "MeterRegister REAL NOT NULL,",
						   "MeasuredRegister REAL NOT NULL,",
						   "DateTime DATETIME,",
						   "Passed SMALLINT NOT NULL,",
						   "TestTimeLength INT NOT NULL,",
						   "RegisterTestErrorLimits REAL NOT NULL,",
						   "PRIMARY KEY (RegisterTestMaster_Key)",
						   ")"
						   );
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
						   "CREATE TABLE IECMeterServiceDefinition (",
						   "IECMeterServiceDefinition_Key BIGINT NOT NULL UNIQUE,",
						   "Service NVARCHAR(30) NOT NULL,",
						   "FileName NVARCHAR(10) NOT NULL,",
						   "MeterForm NVARCHAR(6),",
						   "PRIMARY KEY (IECMeterServiceDefinition_Key)",
						   ")"
						   );
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();
						}
					catch (Exception)
						{
						}

					// version 2.2
					version = PmLegacyDataSetManager.Version2_2;
					// The version becomes 2.2 even when the catch above swallowed a failure, so
					// the skipped statements are not run on any later call.
					SetDatabaseVersion(conn, version);
					}


				// =============================================
				// Version 2.2 to 2.3	Optimization
				// =============================================
				if (version == PmLegacyDataSetManager.Version2_2)
					{
					// Step 2.2 to 2.3 adds register, line voltage and angle, and burden flag
					// columns, two burden tables and a set of indexes. All of it runs in one try
					// whose catch discards the exception, so the version becomes 2.3 even if some
					// statements never ran.
					Trace.WriteLine($"Updataing database to version {PmLegacyDataSetManager.Version2_3}");

					try
						{
						query = new QueryStringBuilder(
							"ALTER TABLE RegisterTestMaster ADD",
							"MeterAccumulation FLOAT"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE RegisterTestMaster ADD",
							"CTRatio FLOAT"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE RegisterTestMaster ADD",
							"PTRatio FLOAT"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE BasicTestData ADD",
							"VRMS_AB FLOAT"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE BasicTestData ADD",
							"VRMS_BC FLOAT"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE BasicTestData ADD",
							"VRMS_CA FLOAT"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE BasicTestData ADD",
							"VPhase_AB FLOAT"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE BasicTestData ADD",
							"VPhase_BC FLOAT"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE BasicTestData ADD",
							"VPhase_CA FLOAT"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE BasicTestData ADD",
							"IPhase_AB FLOAT"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE BasicTestData ADD",
							"IPhase_BC FLOAT"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE BasicTestData ADD",
							"IPhase_CA FLOAT"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE TestSetup ADD",
							"HasRegisterTest BIT"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE TestSetup ADD",
							"HasCTBurdenMeasure BIT"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE TestSetup ADD",
							"HasPTBurdenMeasure BIT"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
						   "CREATE TABLE CTBurdenMeasureMaster (",
						   "CTBurdenMeasureMaster_Key BIGINT NOT NULL UNIQUE,",
						   "MasterTestRecord_Key BIGINT NOT NULL,",
						   "VoltageA REAL NOT NULL,",
						   "CurrentA REAL NOT NULL,",
						   "BurdenA REAL NOT NULL,",
						   "VoltageB REAL NOT NULL,",
						   "CurrentB REAL NOT NULL,",
						   "BurdenB REAL NOT NULL,",
						   "VoltageC REAL NOT NULL,",
						   "CurrentC REAL NOT NULL,",
						   "BurdenC REAL NOT NULL,",
						   "DateTime DATETIME,",
						   "PRIMARY KEY (CTBurdenMeasureMaster_Key)",
						   ")"
						   );
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
						   "CREATE TABLE PTBurdenMeasureMaster (",
						   "PTBurdenMeasureMaster_Key BIGINT NOT NULL UNIQUE,",
						   "MasterTestRecord_Key BIGINT NOT NULL,",
						   "VoltageA REAL NOT NULL,",
						   "CurrentA REAL NOT NULL,",
						   "BurdenA REAL NOT NULL,",
						   "VoltageB REAL NOT NULL,",
						   "CurrentB REAL NOT NULL,",
						   "BurdenB REAL NOT NULL,",
						   "VoltageC REAL NOT NULL,",
						   "CurrentC REAL NOT NULL,",
						   "BurdenC REAL NOT NULL,",
						   "DateTime DATETIME,",
						   "PRIMARY KEY (PTBurdenMeasureMaster_Key)",
						   ")"
						   );
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						// Each index is created by its own statement, and a failure on any one of
						// them skips every index after it.
						query = new QueryStringBuilder(
							"CREATE INDEX SiteIDOnSiteDescription ON SiteDescription (SiteID)"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"CREATE INDEX LastModifiedOnSiteDescription ON SiteDescription (LastModified)"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"CREATE INDEX SiteDescriptionKeyOnMTR ON MasterTestRecord (SiteDescription_Key)"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"CREATE INDEX CompSN ON ComponentTestRecord (CompSN)"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"CREATE INDEX ComponentTyepOnCTR ON ComponentTestRecord (ComponentType)"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"CREATE INDEX MTRonMeterTestMaster ON MeterTestMaster(MasterTestRecord_Key)"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"CREATE INDEX MTGonMeterTestMaster ON MeterTestMaster (MeterTestGroup_Key)"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"CREATE INDEX SiteIDonMTR ON MasterTestRecord (SiteID)"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"CREATE INDEX MTRonCTTestMaster ON CTTestMaster (MasterTestRecord_Key)"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"CREATE INDEX MTRonBasicTestData ON BasicTestData (MasterTestRecord_Key)"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"CREATE INDEX MTMonBasicTestData ON BasicTestData (MeterTestMaster_Key)"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();
						}
					catch (Exception)
						{
						}

					// Reached whether or not the try finished, so a database can be marked 2.3
					// with only part of the step applied, and later calls do not retry it.
					version = PmLegacyDataSetManager.Version2_3;
					SetDatabaseVersion(conn, version);
					}

				// =============================================
				// Version 2.3 to 2.4 
				// =============================================
				if (version == PmLegacyDataSetManager.Version2_3)
					{
					Trace.WriteLine($"Updataing database to version {PmLegacyDataSetManager.Version2_4}");

					// The first failing ALTER skips the remaining wire columns. The failure is
					// logged, and the version moves to 2.4 either way.
					try
						{
						query = new QueryStringBuilder(
							"ALTER TABLE CTBurdenMeasureMaster ADD",
							"WireLengthA FLOAT DEFAULT 0"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE CTBurdenMeasureMaster ADD",
							"WireLengthB FLOAT DEFAULT 0"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE CTBurdenMeasureMaster ADD",
							"WireLengthC FLOAT DEFAULT 0"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE CTBurdenMeasureMaster ADD",
							"WireDiameterA SMALLINT"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE CTBurdenMeasureMaster ADD",
							"WireDiameterB SMALLINT"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE CTBurdenMeasureMaster ADD",
							"WireDiameterC SMALLINT"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE CTBurdenMeasureMaster ADD",
							"WireResistanceA FLOAT"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE CTBurdenMeasureMaster ADD",
							"WireResistanceB FLOAT"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE CTBurdenMeasureMaster ADD",
							"WireResistanceC FLOAT"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE PTBurdenMeasureMaster ADD",
							"WireLengthA FLOAT DEFAULT 0"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE PTBurdenMeasureMaster ADD",
							"WireLengthB FLOAT DEFAULT 0"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE PTBurdenMeasureMaster ADD",
							"WireLengthC FLOAT DEFAULT 0"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE PTBurdenMeasureMaster ADD",
							"WireDiameterA SMALLINT"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE PTBurdenMeasureMaster ADD",
							"WireDiameterB SMALLINT"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE PTBurdenMeasureMaster ADD",
							"WireDiameterC SMALLINT"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE PTBurdenMeasureMaster ADD",
							"WireResistanceA FLOAT"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE PTBurdenMeasureMaster ADD",
							"WireResistanceB FLOAT"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE PTBurdenMeasureMaster ADD",
							"WireResistanceC FLOAT"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						// The units columns are added last, after all per-phase wire columns of
						// both burden tables.
						query = new QueryStringBuilder(
							"ALTER TABLE CTBurdenMeasureMaster ADD",
							"WireLengthUnits INT DEFAULT 0"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE CTBurdenMeasureMaster ADD",
							"WireDiameterUnits INT DEFAULT 0"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE PTBurdenMeasureMaster ADD",
							"WireLengthUnits INT DEFAULT 0"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE PTBurdenMeasureMaster ADD",
							"WireDiameterUnits INT DEFAULT 0"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();
						}
					catch (Exception ex)
						{
						Trace.WriteLine(ex);
						}
					// As in the neighbouring steps, the version advances after the catch, so a
					// skipped column is not retried later.
					version = PmLegacyDataSetManager.Version2_4;
					SetDatabaseVersion(conn, version);
					}

				// =============================================
				// Version 2.4 to 2.5
				// =============================================
				if (version == PmLegacyDataSetManager.Version2_4)
					{
					// Step 2.4 to 2.5 creates OverallTestMaster and adds HasOverallTest to
					// TestSetup. Every OverallTestMaster column is NOT NULL, and none has a
					// default.
					Trace.WriteLine($"Updataing database to version {PmLegacyDataSetManager.Version2_5}");

					try
						{
						query = new QueryStringBuilder(
							"CREATE TABLE OverallTestMaster (",
							"OverallTestMaster_Key BIGINT NOT NULL UNIQUE,",
							"MasterTestRecord_Key BIGINT NOT NULL,",
							"EnergyTestMode SMALLINT NOT NULL,",
							"OverallKh REAL NOT NULL,",
							"TestTime REAL NOT NULL,",
							"TestRevs INT NOT NULL,",
							"UseInternalPulser SMALLINT NOT NULL,",
							"NumOfWraps SMALLINT NOT NULL,",
							"DateTime DATETIME NOT NULL,",
							"PercentRegistration REAL NOT NULL,",
							"TimeSeconds REAL NOT NULL,",
							"PulsesExpected REAL NOT NULL,",
							"PulsesActual REAL NOT NULL,",
							"PF REAL NOT NULL,",
							"Wh REAL NOT NULL,",
							"VAh REAL NOT NULL,",
							"VARh REAL NOT NULL,",
							"V REAL NOT NULL,",
							"I REAL NOT NULL,",
							"Passed INT NOT NULL,",
							"PRIMARY KEY (OverallTestMaster_Key)",
						   ")"
						   );
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						query = new QueryStringBuilder(
							"ALTER TABLE TestSetup ADD",
							"HasOverallTest BIT"
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();
						}
					catch (Exception e)
						{
						Trace.WriteLine(e.Message);
						// If CREATE TABLE failed, the ALTER never ran inside the try, so it is
						// tried once more here. If the ALTER itself was what failed, this second
						// attempt is traced the same way.
						try
							{
							query = new QueryStringBuilder(
								"ALTER TABLE TestSetup ADD",
								"HasOverallTest BIT"
								);
							comm.CommandText = query.ToString();
							comm.ExecuteNonQuery();
							}
						catch (Exception e2)
							{
							Trace.WriteLine(e2.Message);
							}

						}
					// Both messages are only traced; the version moves to 2.5 regardless.
					version = PmLegacyDataSetManager.Version2_5;
					SetDatabaseVersion(conn, version);

					}

				// ====================================================
				//	Version 2.5 to 2.6
				// ====================================================
				// ICSM 2532 serial number field too short
				if (version == PmLegacyDataSetManager.Version2_5)
					{
					// Step 2.5 to 2.6 sets MasterTestRecord.AnalyzerSN to NVARCHAR(15).
					Trace.WriteLine($"Updataing database to version {PmLegacyDataSetManager.Version2_6}");

					try
						{
						query = new QueryStringBuilder(
							"ALTER TABLE MasterTestRecord ALTER COLUMN AnalyzerSN ",
							("NVARCHAR (15)")
							);
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();
						}
					catch (Exception ex)
						{
						// Debug.WriteLine is compiled only into builds that define DEBUG, so in
						// other builds a failure here leaves no trace output, unlike in the 2.4
						// and 2.9 steps.
						Debug.WriteLine(ex);
						}
					// version 2.6
					version = PmLegacyDataSetManager.Version2_6;
					SetDatabaseVersion(conn, version);
					}

				// ====================================================
				//	Version 2.6 to 2.7
				// ====================================================

				if (version == PmLegacyDataSetManager.Version2_6)
					{
					// Step 2.6 to 2.7 adds a nullable OverallKt column to SiteDescription.
					Trace.WriteLine($"Updataing database to version {PmLegacyDataSetManager.Version2_7}");

					// New column for the overall kt field
					try
						{
						query = new QueryStringBuilder(
							"ALTER TABLE SiteDescription ADD",
							"OverallKt FLOAT");
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();
						}
					catch (Exception ex)
						{
						Debug.WriteLine(ex);
						}

					// version 2.7
					version = PmLegacyDataSetManager.Version2_7;
					SetDatabaseVersion(conn, version);
					}

				// ====================================================
				//	Version 2.7 to 2.8
				// ====================================================

				if (version == PmLegacyDataSetManager.Version2_7)
					{
					Trace.WriteLine($"Updataing database to version {PmLegacyDataSetManager.Version2_8}");

					// New fields for single meter 3ph tests (Watts, VPhase, IPhase, VAR, VA, VRMS, IRMS, PF)

					try
						{
						// Step 2.7 to 2.8 adds twenty-four per-phase columns, eight quantities for
						// each of phases A, B and C, in one statement.
						query = new QueryStringBuilder(
							"ALTER TABLE MeterTestIntervalDetail ADD",
							"Watts_A FLOAT,",
							"Watts_B FLOAT,",
							"Watts_C FLOAT,",
							"VA_A FLOAT,",
							"VA_B FLOAT,",
							"VA_C FLOAT,",
							"VAR_A FLOAT,",
							"VAR_B FLOAT,",
							"VAR_C FLOAT,",
							"VRMS_A FLOAT,",
							"VRMS_B FLOAT,",
							"VRMS_C FLOAT,",
							"IRMS_A FLOAT,",
							"IRMS_B FLOAT,",
							"IRMS_C FLOAT,",
							"VPhase_A FLOAT,",
							"VPhase_B FLOAT,",
							"VPhase_C FLOAT,",
							"IPhase_A FLOAT,",
							"IPhase_B FLOAT,",
							"IPhase_C FLOAT,",
							"PF_A FLOAT,",
							"PF_B FLOAT,",
							"PF_C FLOAT");
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						// OverallTestMaster gets the same twenty-four columns. If the first ALTER
						// fails, this one is skipped and the version still becomes 2.8.
						query = new QueryStringBuilder(
							"ALTER TABLE OverallTestMaster ADD",
							"Watts_A FLOAT,",
							"Watts_B FLOAT,",
							"Watts_C FLOAT,",
							"VA_A FLOAT,",
							"VA_B FLOAT,",
							"VA_C FLOAT,",
							"VAR_A FLOAT,",
							"VAR_B FLOAT,",
							"VAR_C FLOAT,",
							"VRMS_A FLOAT,",
							"VRMS_B FLOAT,",
							"VRMS_C FLOAT,",
							"IRMS_A FLOAT,",
							"IRMS_B FLOAT,",
							"IRMS_C FLOAT,",
							"VPhase_A FLOAT,",
							"VPhase_B FLOAT,",
							"VPhase_C FLOAT,",
							"IPhase_A FLOAT,",
							"IPhase_B FLOAT,",
							"IPhase_C FLOAT,",
							"PF_A FLOAT,",
							"PF_B FLOAT,",
							"PF_C FLOAT");
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();
						}
					catch (Exception ex)
						{
						Debug.WriteLine(ex);
						}
					// version 2.8
					version = PmLegacyDataSetManager.Version2_8;
					SetDatabaseVersion(conn, version);
					}

				// ====================================================
				//	Version 2.8 to 2.9
				// ====================================================
				// ICSM 2545 analyzer serial number field too short
				if (version == PmLegacyDataSetManager.Version2_8)
					{
					// Step 2.8 to 2.9 sets AnalyzerSN to NVARCHAR(20) in both test record tables.
					// This is the last step, and its target equals CurrentVersion.
					Trace.WriteLine($"Updataing database to version {PmLegacyDataSetManager.Version2_9}");

					try
						{
						query = new QueryStringBuilder(
							"ALTER TABLE MasterTestRecord ALTER COLUMN AnalyzerSN ",
							("NVARCHAR (20)"));
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();

						// If the first ALTER fails, ComponentTestRecord keeps its column size and
						// the exception is traced.
						query = new QueryStringBuilder(
							"ALTER TABLE ComponentTestRecord ALTER COLUMN AnalyzerSN ",
							("NVARCHAR (20)"));
						comm.CommandText = query.ToString();
						comm.ExecuteNonQuery();
						}
					catch (Exception ex)
						{
						Trace.WriteLine(ex);
						}

					// version 2.9
					version = PmLegacyDataSetManager.Version2_9;
					SetDatabaseVersion(conn, version);
					}
				}
			}
		catch (InvalidOperationException e)
			{
			// Only InvalidOperationException is caught here; other exception types from unguarded
			// statements reach the caller. Either way, SetDatabaseVersion has already saved the
			// last finished step.
			Trace.WriteLine(e.ToString());
			}
		// The result is the constant "UNKNOWN" whatever the upgrade did. Callers learn the outcome
		// by reading the version again.
		return "UNKNOWN";
		}

	/// <summary>
	/// Gets the version of the database (i.e. the data set).
	/// </summary>
	/// <param name="conn">
	/// The SQL compatible connection to use for the queries.
	/// </param>
	/// <returns>
	/// The version of the database found in the data set.
	/// </returns>
	public static Version GetDatabaseVersion(DbConnection conn)
		{
		// Returns 1.0 when the DatabaseVersion table is absent and the Major and Minor of its
		// first row when it is present. It returns 0.0 when the table holds no rows or any query
		// throws. None of these paths throws to the caller.
		try
			{
			using (DbCommand comm = conn.CreateCommand())
				{
				// Counts the matching schema rows instead of trusting the first Read, so any count
				// other than exactly one is treated as no version table.
				comm.CommandText = "SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'DatabaseVersion'";
				using (DbDataReader reader = comm.ExecuteReader())
					{
					Int32 loopCounter = 0;
					while (reader.Read())
						{
						loopCounter++;
						}
					reader.Close();
					// A database without the table is taken to be version 1.0, which has no
					// upgrade step in EnsureDatabaseIsCurrentVersion.
					if (loopCounter != 1)
						return Version1_0;
					}
				}
			using (DbCommand comm = conn.CreateCommand())
				{
				comm.CommandText = "SELECT Major, Minor FROM DatabaseVersion";
				using (DbDataReader reader = comm.ExecuteReader())
					{
					while (reader.Read())
						{
						// Returns on the first row. Major and Minor must come back as 32-bit
						// integers, or the cast throws and the catch reports 0.0. A row of 2 and 9
						// gives a Version equal to Version2_9, since Version compares by value.
						return new Version((Int32)reader["Major"], (Int32)reader["Minor"]);
						}
					}
				}
			}
		catch (Exception ex)
			{
			// The exception is written to trace output and swallowed.
			Trace.WriteLine(ex);
			}
		// Reached when the table is empty or any query failed.
		return Version0_0;
		}

	/// <summary>
	/// Sets the version of the TED tables in the data set.
	/// </summary>
	/// <param name="conn">
	/// The SQL compatible connection to use for the queries.
	/// </param>
	/// <param name="newVersion">
	/// The new version to set the TED tables to.
	/// </param>
	public static void SetDatabaseVersion(DbConnection conn, Version newVersion)
		{
		// Replaces the whole contents of DatabaseVersion with one row, so after both statements
		// succeed the table holds exactly that version.
		using (DbCommand comm = conn.CreateCommand())
			{
			// The table must already exist; this method does not create it.
			comm.CommandText = "DELETE FROM DatabaseVersion;";
			comm.ExecuteNonQuery();
			// Only Major and Minor are stored; newVersion's Build and Revision are dropped, and
			// Version2_9 becomes VALUES (2, 9). If this insert fails after the delete succeeded,
			// the table is left empty and GetDatabaseVersion then returns 0.0.
			comm.CommandText = $"INSERT INTO DatabaseVersion (Major, Minor) VALUES ({newVersion.Major}, {newVersion.Minor});";
			comm.ExecuteNonQuery();
			}
		}


	#endregion

	#region Version Reference Fields

	/// <summary>
	/// GetDatabaseVersion returns this value for an empty version table or a failed query. No
	/// upgrade step starts from it.
	/// </summary>
	public static Version Version0_0 { get; } = new Version(0, 0);

	public static Version Version0_1 { get; } = new Version(0, 1);

	public static Version Version0_2 { get; } = new Version(0, 2);

	public static Version Version0_3 { get; } = new Version(0, 3);

	public static Version Version0_4 { get; } = new Version(0, 4);

	public static Version Version0_5 { get; } = new Version(0, 5);

	public static Version Version0_6 { get; } = new Version(0, 6);

	public static Version Version0_7 { get; } = new Version(0, 7);

	public static Version Version0_8 { get; } = new Version(0, 8);

	public static Version Version0_9 { get; } = new Version(0, 9);

	public static Version Version0_10 { get; } = new Version(0, 10);

	public static Version Version0_11 { get; } = new Version(0, 11);

	public static Version Version0_12 { get; } = new Version(0, 12);

	public static Version Version0_13 { get; } = new Version(0, 13);

	public static Version Version0_14 { get; } = new Version(0, 14);

	public static Version Version0_15 { get; } = new Version(0, 15);

	public static Version Version0_16 { get; } = new Version(0, 16);

	public static Version Version0_17 { get; } = new Version(0, 17);

	public static Version Version0_18 { get; } = new Version(0, 18);

	public static Version Version0_19 { get; } = new Version(0, 19);

	/// <summary>
	/// GetDatabaseVersion returns this value when the DatabaseVersion table is missing.
	/// </summary>
	public static Version Version1_0 { get; } = new Version(1, 0);

	public static Version Version1_1 { get; } = new Version(1, 1);

	public static Version Version1_2 { get; } = new Version(1, 2);

	public static Version Version1_3 { get; } = new Version(1, 3);

	public static Version Version1_4 { get; } = new Version(1, 4);

	public static Version Version1_5 { get; } = new Version(1, 5);

	public static Version Version1_6 { get; } = new Version(1, 6);

	public static Version Version1_7 { get; } = new Version(1, 7);

	public static Version Version1_8 { get; } = new Version(1, 8);

	public static Version Version1_9 { get; } = new Version(1, 9);

	public static Version Version1_10 { get; } = new Version(1, 10);

	public static Version Version1_11 { get; } = new Version(1, 11);

	public static Version Version1_12 { get; } = new Version(1, 12);

	/// <summary>
	/// A stored 1.13 is handled by the same step as 1.12 and goes straight to 2.0.
	/// </summary>
	public static Version Version1_13 { get; } = new Version(1, 13);

	public static Version Version1_14 { get; } = new Version(1, 14);

	public static Version Version1_15 { get; } = new Version(1, 15);

	public static Version Version1_16 { get; } = new Version(1, 16);

	public static Version Version1_17 { get; } = new Version(1, 17);

	public static Version Version1_18 { get; } = new Version(1, 18);

	public static Version Version1_19 { get; } = new Version(1, 19);

	public static Version Version2_0 { get; } = new Version(2, 0);

	public static Version Version2_1 { get; } = new Version(2, 1);

	public static Version Version2_2 { get; } = new Version(2, 2);

	public static Version Version2_3 { get; } = new Version(2, 3);

	public static Version Version2_4 { get; } = new Version(2, 4);

	public static Version Version2_5 { get; } = new Version(2, 5);

	public static Version Version2_6 { get; } = new Version(2, 6);

	public static Version Version2_7 { get; } = new Version(2, 7);

	public static Version Version2_8 { get; } = new Version(2, 8);

	/// <summary>
	/// Target of the final upgrade step and the value CurrentVersion returns.
	/// </summary>
	public static Version Version2_9 { get; } = new Version(2, 9);

	public static Version Version2_10 { get; } = new Version(2, 10);

	public static Version Version2_11 { get; } = new Version(2, 11);

	public static Version Version2_12 { get; } = new Version(2, 12);

	public static Version Version2_13 { get; } = new Version(2, 13);

	public static Version Version2_14 { get; } = new Version(2, 14);

	public static Version Version2_15 { get; } = new Version(2, 15);

	public static Version Version2_16 { get; } = new Version(2, 16);

	public static Version Version2_17 { get; } = new Version(2, 17);

	public static Version Version2_18 { get; } = new Version(2, 18);

	public static Version Version2_19 { get; } = new Version(2, 19);

	#endregion	// Version Reference Fields

	#endregion	// DB Version Stuff
	}
