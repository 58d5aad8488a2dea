/*
 * Scans a SQL Server Compact database file for data problems and, in a separate call, applies the
 * repairs chosen from them. Validate loads every table into in-memory DataTables and picks the
 * expected schema from the database version. It then runs the missing-data, duplicate and
 * broken-link checks in that order, each appending to one shared DataIntegrityData. The link check
 * also adds BrokenLinkInfo entries and can set IntegrityLevel. No change reaches the file until
 * FixIssueRange opens its own connection and calls Fix on each issue passed in. Checks index
 * tables by name and unbox column values with direct casts, so a missing table or a column of
 * another type throws unless that check catches it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace ObveDex.Data.Integrity
{
    /// <summary>
    /// Reads every table of an .sdf file into memory and records data issues; repairs are applied
    /// separately through FixIssueRange.
    /// </summary>
    public class SdfDatabaseDataIntegrityValidator : IDataIntegrityValidator
    {
        /// <summary>
        /// Upper bound for a parsed meter form; e.g. a parsed 80 exceeds it and becomes
        /// DEFAULT_METER_FORM, while 76 is kept as is.
        /// </summary>
        public const int MAX_METER_FORM = 76;
        /// <summary>
        /// Fallback form used when MeterForm is null or "0" and no usable form comes from the
        /// service type file name; it is also the parser's result for a null or empty name.
        /// </summary>
        public const int DEFAULT_METER_FORM = 9;
        /// <summary>
        /// Suffix that both forms primary key column names (table name plus suffix, e.g. Meter_Key)
        /// and, when stripped from a link column name, gives the table that column points at.
        /// </summary>
        public const string KEY_IDENTIFIER_STRING = "_Key";
        /// <summary>
        /// Maps meter form number to service type; forms not listed fall back to
        /// DEFUALT_SERVICE_TYPE in MissingData_CheckServiceType.
        /// </summary>
        public Dictionary<int, string> Default_Values { get; } = new Dictionary<int, string>()
        {
            { 1, "1PH" },
            { 2,  "1PH-3W"},
            { 3,  "1PH-3W"},
            { 4,  "1PH-3W"},
            { 5,"3W-NETWORK"},
            { 6,  "4W-WYE"},
            { 8,  "4W-DELTA"},
            { 9,"4W-WYE"  },
            { 10, "4W-WYE"},
            { 11, "4W-DELTA"},
            { 12, "3W-NETWORK"},
            { 13, "3W-NETWORK"},
            { 14, "4W-WYE"},
            { 15,  "4W-DELTA"},
            { 16,"4W-WYE"},
            { 17, "4W-DELTA"},
            { 25, "3W-NETWORK"},
            { 26, "3W-NETWORK"},
            { 29, "4W-WYE"},
            { 35, "3W-NETWORK"},
            { 36, "4W-WYE"},
            { 39,  "4W-WYE"},
            { 45, "3W-NETWORK"},
            { 46, "4W-WYE"},
            { 56, "3W-NETWORK"},
            { 66,  "3W-NETWORK"},
            { 76, "4W-WYE"}
        };

        /// <summary>
        /// Service type used when the derived form has no entry in Default_Values, e.g. form 0 from
        /// an unparsable file name or form 7, which the map omits.
        /// </summary>
        public const string DEFUALT_SERVICE_TYPE = "4W-WYE";

        /// <summary>
        /// Values must match the integers stored in ComponentTestRecord.ComponentType; only Meter
        /// and CT are resolved to tables.
        /// </summary>
        private enum ComponentType
        {
            Meter = 1,
            CT = 2,
            PT = 3,
            Standard = 4,
            Probe = 5,
        }


        /// <summary>
        /// Run through GetMeterFormFromServiceTypeFileName this name yields form 9, which
        /// Default_Values maps to 4W-WYE.
        /// </summary>
        public const string DEFAULT_SERVICE_TYPE_FILE_NAME = "S000F09.SRV";

        /// <summary>
        /// Expected column layout for the database version, loaded anew by each Validate call and
        /// kept on the instance afterwards.
        /// </summary>
        private Dictionary<string, List<ColumnInfo>> IdealSchemaInfo { get; set; }

        /// <summary>
        /// Holds the file most recently passed to Validate or FixIssueRange.
        /// </summary>
        public FileInfo ToValidate { get; set; }

        public DataIntegrityData Validate(FileInfo toValidate)
        {
            // ToValidate is replaced before any work, so it names this file even if loading or a
            // check then throws.
            ToValidate = toValidate;
            DataIntegrityData data = new DataIntegrityData();

            // DbConnectionStringBuilder quotes the path, so characters such as ';' or '=' in it
            // are not read as extra settings; the using block disposes the connection once all
            // checks finish.
            using (var connection = new SqlCeConnection(new System.Data.Common.DbConnectionStringBuilder { ["Data Source"] = toValidate.FullName }.ConnectionString))
            {
                var sqlHandler = new CompactSQLServerDataProvider();
                // All tables are read up front, keyed by table name; every check below works only
                // on this dictionary.
                Dictionary<string, DataTable> tables = sqlHandler.GetTables(connection);
                // The database version with dots removed selects the expected schema, e.g. version
                // 3.5 becomes "35".
                IdealSchemaInfo = sqlHandler.LoadInOptimalSchemaInfo(sqlHandler.GetDatabaseVersion(connection).ToString().Replace(".", ""));

                // Each check reads from the same in-memory tables, so issues reflect the file as
                // loaded and none are applied here.
                CheckForMissingData(data, tables);
                CheckForDuplicateData(data, tables);
                // Link checks run last, so their issues follow the missing-data ones in
                // DataIssues; among these checks only this one sets data.IntegrityLevel.
                CheckForBrokenLinkedData(data, tables);
            }


            return data;
        }
        /// <summary>
        /// Runs the missing-data checks in a fixed sequence with no surrounding handler, so an
        /// exception from one, such as a missing table or an unexpected column type, stops the rest
        /// and propagates out of Validate; only checks with their own catch blocks absorb such
        /// errors.
        /// </summary>
        public void CheckForMissingData(DataIntegrityData data, Dictionary<string, DataTable> tables)
        {
            MissingData_CheckKtValues(data, tables);
            MissingData_CheckForServiceTypeFile(data, tables);
            MissingData_CheckForZeroTestTime(data, tables);
            MissingData_CheckForApostrophesInSiteDescription(data, tables);
            MissingData_CheckMeterForm(data, tables);
            MissingData_CheckServiceType(data, tables);
            MissingData_CheckMeterTestIntervalDetailPassed(data, tables);
            MissingData_CheckForAbandondMasterTestRecords(data, tables);
            MissingData_CheckForCTofOne(data, tables);
            MissingData_CheckForMeterNetworkAddress(data, tables);
            MissingData_CheckForValidDateTimeOn(data, tables);
            MissingData_CheckForEmptyPhantomLoadTests(data, tables);
        }

        /// <summary>
        /// Any AccuracyClass outside 0.1, 0.2, 0.5, 1 or 2, or null, is reported with 0.1 as the
        /// default.
        /// </summary>
        private void MissingData_CheckForNullMeterAccuracyClass(DataIntegrityData data, Dictionary<string, DataTable> tables)
        {
            // Matches are exact float comparisons; because the column value is also cast to float,
            // a stored 0.2 equals 0.2f, while a value such as 0.25 is reported.
            List<float> possibleValues = new() { 0.1f, 0.2f, 0.5f, 1f, 2f };
            foreach (DataRow row in tables["Meter"].Rows)
            {
                long key = (long)row["Meter_Key"];
                // The cast requires the column to be stored as a float; a double column would
                // throw here.
                if (row["AccuracyClass"] is DBNull || !possibleValues.Contains((float)row["AccuracyClass"]))
                {
                    // The default is the first list entry formatted with the current culture, so
                    // it reads 0.1 under a culture with a period as decimal separator and 0,1
                    // under one with a comma.
                    DataIssue issue = new InvalidDataIssue()
                    {
                        BrokenColumnName = "Meter.AccuracyClass",
                        DefaultValue = possibleValues.First().ToString(),
                        KeyValue = key
                    };
                    data.DataIssues.Add(issue);
                }
            }
        }

        /// <summary>
        /// Matching uses default string equality, which is ordinal and case-sensitive, so "Site1"
        /// and "site1" count as different sites.
        /// </summary>
        private void MissingData_CheckForAbandondMasterTestRecords(DataIntegrityData data, Dictionary<string, DataTable> tables)
        {
            // Master test records are matched to sites by SiteID text, not by key; a record whose
            // SiteID matches no site is reported for deletion.
            var validSites = tables["SiteDescription"].Rows.Cast<DataRow>().Select(row => ((string)row["SiteID"]));
            // validSites is a deferred query, so each Contains call below re-reads every
            // SiteDescription row; with m master records and s sites the scan costs about m times
            // s comparisons.
            foreach (DataRow row in tables["MasterTestRecord"].Rows)
            {
                long key = (long)row["MasterTestRecord_Key"];
                // A DBNull SiteID on either side fails the string cast and throws out of the
                // check.
                if (!validSites.Contains((string)row["SiteID"]))
                {
                    var issue = new DeletedDataIssue()
                    {
                        KeyValue = key,
                        BrokenColumnName = "MasterTestRecord.MasterTestRecord_Key"
                    };

                    data.DataIssues.Add(issue);
                }
            }
        }

        /// <summary>
        /// Kt must be stored as a float column; a non-null value of another type makes the cast
        /// throw and ends the check.
        /// </summary>
        public void MissingData_CheckKtValues(DataIntegrityData data, Dictionary<string, DataTable> tables)
        {
            foreach (DataRow row in tables["SiteDescription"].Rows)
            {
                long key = (long)row["SiteDescription_Key"];
                string colm = "SiteDescription.Kt";
                // Only positive Kt is valid; a null Kt is left alone, and zero or negative is
                // reported with a default of 1.8.
                if (row["Kt"] != null && !(row["Kt"] is DBNull) && (float)row["Kt"] <= 0)
                {
                    DataIssue issue = new InvalidDataIssue()
                    {
                        KeyValue = key,
                        BrokenColumnName = colm,
                        WrongValueString = row["Kt"].ToString(),
                        ValidValueInfoString = "The Kt value cannot be less than or equal to zero.",
                        DefaultValue = "1.8"
                    };

                    data.DataIssues.Add(issue);
                }
            }
        }

        /// <summary>
        /// Reports a MissingDataIssue for each site whose MeterForm is null or the string "0"; any
        /// other value, including non-numeric text, is accepted.
        /// </summary>
        public void MissingData_CheckMeterForm(DataIntegrityData data, Dictionary<string, DataTable> tables)
        {
            foreach (DataRow row in tables["SiteDescription"].Rows)
            {
                long key = (long)row["SiteDescription_Key"];
                string colm = "SiteDescription.MeterForm";
                if (row["MeterForm"] == null || row["MeterForm"] is DBNull)
                {
                    string defValue = DEFAULT_METER_FORM.ToString();
                    // When the form is null, the form number is taken from the service type file
                    // name when possible, else 9.
                    if (!(row["ServiceTypeFileName"] is DBNull))
                    {
                        string fileName = (string)row["ServiceTypeFileName"];
                        // A name such as "S000F12.SRV" gives 12, which becomes the default; a
                        // result of 0 keeps 9, e.g. for "ABC.SRV", which has no F before the dot.
                        int meterForm = GetMeterFormFromServiceTypeFileName(fileName);
                        if (meterForm != 0)
                        {
                            defValue = meterForm.ToString();
                        }
                    }

                    DataIssue issue = new MissingDataIssue()
                    {
                        KeyValue = key,
                        BrokenColumnName = colm,
                        DefaultValue = defValue
                    };

                    data.DataIssues.Add(issue);
                }
                else if ((string)row["MeterForm"] == "0")
                {
                    // A form of "0" always gets 9, without consulting the service type file name
                    // as the null branch does.
                    string defValue = DEFAULT_METER_FORM.ToString();
                    DataIssue issue = new MissingDataIssue()
                    {
                        KeyValue = key,
                        BrokenColumnName = colm,
                        DefaultValue = defValue
                    };

                    data.DataIssues.Add(issue);

                }
            }
        }

        /// <summary>
        /// Takes the two characters after the first 'F' before the dot, e.g. "S000F09.SRV" gives 9;
        /// 99 maps to 3 and other values above 76 map to 9.
        /// </summary>
        private int GetMeterFormFromServiceTypeFileName(string name)
        {
            // Starting at 9 means a null or empty name returns DEFAULT_METER_FORM without any
            // parsing.
            int meterForm = DEFAULT_METER_FORM;
            if (!string.IsNullOrEmpty(name))
            {
                // A non-empty name with no 'F' before the first dot gives 0, which callers treat as
                // unknown.
                string[] formParts = name.Split('.')[0].Split('F');
                if (formParts.Length < 2)
                    return 0;
                string formNumber = formParts[1];
                // A failed parse leaves meterForm at 0, which callers treat as unknown.
                bool parsed = int.TryParse(new string(formNumber.Take(2).ToArray()), out meterForm);
                // Only successful parses are remapped; values from 0 to 76 pass through unchanged,
                // even forms that have no entry in Default_Values.
                if (parsed && meterForm > MAX_METER_FORM)
                {
                    if (meterForm == 99)
                        meterForm = 3;

                    else
                        meterForm = DEFAULT_METER_FORM;
                }
            }
            return meterForm;
        }

        /// <summary>
        /// Reports a CustomSQLIssue carrying a ready UPDATE statement for each interval detail row
        /// whose Passed is null.
        /// </summary>
        public void MissingData_CheckMeterTestIntervalDetailPassed(DataIntegrityData data, Dictionary<string, DataTable> tables)
        {
            foreach (DataRow row in tables["MeterTestIntervalDetail"].Rows)
            {
                // The issue is keyed by the parent MeterTestMaster_Key, not by the detail row, so
                // the UPDATE sets Passed on every detail row of that master, and several null rows
                // under one master yield several issues with identical SQL.
                long key = (long)row["MeterTestMaster_Key"];
                if (row["Passed"] is DBNull || row["Passed"] == null)
                {
                    DataIssue issue = new CustomSQLIssue($"UPDATE MeterTestIntervalDetail SET" +
                        $" Passed = 1 WHERE MeterTestMaster_Key = {key}")
                    {
                        BrokenColumnName = "MeterTestIntervalDetail.Passed",
                        KeyValue = key,
                        issueString = $"MeterTestIntervalDetail.Passed was found to be null at MeterTestMaster_Key = {key}"
                    };

                    data.DataIssues.Add(issue);
                }
            }
        }

        /// <summary>
        /// Reports a MissingDataIssue for each site with a null Service, choosing the default from
        /// the form derived from ServiceTypeFileName rather than from the MeterForm column.
        /// </summary>
        public void MissingData_CheckServiceType(DataIntegrityData data, Dictionary<string, DataTable> tables)
        {
            foreach (DataRow row in tables["SiteDescription"].Rows)
            {
                long key = (long)row["SiteDescription_Key"];
                string colm = "SiteDescription.Service";
                if (row["Service"] == null || row["Service"] is DBNull)
                {
                    int meterForm = DEFAULT_METER_FORM;
                    if (!(row["ServiceTypeFileName"] is DBNull))
                    {
                        // Example: "S000F05.SRV" gives form 5, whose entry is 3W-NETWORK, so the
                        // default is '3W-NETWORK'; a result of 0 has no entry and falls back to
                        // '4W-WYE'.
                        meterForm = GetMeterFormFromServiceTypeFileName((string)row["ServiceTypeFileName"]);
                    }

                    // Defaults are wrapped in single quotes because they are inserted into SQL as
                    // string literals.
                    string defValue = $"'{DEFUALT_SERVICE_TYPE}'";
                    if (Default_Values.ContainsKey(meterForm))
                    {
                        defValue = "'" + Default_Values[meterForm] + "'";
                    }

                    DataIssue issue = new MissingDataIssue()
                    {
                        KeyValue = key,
                        BrokenColumnName = colm,
                        DefaultValue = defValue
                    };
                    data.DataIssues.Add(issue);
                }
            }
        }

        /// <summary>
        /// Reports each site whose ServiceTypeFileName is null or empty, proposing 'S000F00.SRV';
        /// that name parses to form 0, which the form and service checks treat as unknown.
        /// </summary>
        public void MissingData_CheckForServiceTypeFile(DataIntegrityData data, Dictionary<string, DataTable> tables)
        {
            foreach (DataRow row in tables["SiteDescription"].Rows)
            {
                // The per-row catch discards any error, such as a non-string value or an
                // unreadable SiteDescription_Key, and moves on to the next site without adding an
                // issue.
                try
                {
                    // A DBNull value is checked before the cast, so null file names are reported
                    // as missing.
                    if (row.IsNull("ServiceTypeFileName") || string.IsNullOrEmpty((string)row["ServiceTypeFileName"]))
                    {
                        var issue = new MissingDataIssue()
                        {
                            KeyValue = (long)row["SiteDescription_Key"],
                            BrokenColumnName = "SiteDescription.ServiceTypeFileName",
                            DefaultValue = "'S000F00.SRV'"
                        };
                        data.DataIssues.Add(issue);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// TestSeconds must be a non-null float; any other value makes the cast throw, which ends
        /// this check and the remaining missing-data checks.
        /// </summary>
        public void MissingData_CheckForZeroTestTime(DataIntegrityData data, Dictionary<string, DataTable> tables)
        {
            foreach (DataRow row in tables["MeterTestMaster"].Rows)
            {
                // Zero or negative TestSeconds is reported with a default of 1.
                float testTime = (float)row["TestSeconds"];
                if (testTime <= 0)
                {
                    var issue = new InvalidDataIssue
                    {
                        KeyValue = (long)row["MeterTestMaster_Key"],
                        BrokenColumnName = "MeterTestMaster.TestSeconds",
                        WrongValueString = testTime.ToString(),
                        ValidValueInfoString = "The TestSeconds value should not be zero because it causes issues with calculations sometimes.",
                        DefaultValue = "1"
                    };
                    data.DataIssues.Add(issue);
                }
            }
        }

        /// <summary>
        /// Generic check; the key column is assumed to be the table name plus "_Key", and -1 is
        /// used when it cannot be read.
        /// </summary>
        public void MissingData_CheckSimpleData(DataIntegrityData data, Dictionary<string, DataTable> tables,
            IEnumerable<object> validValues, string tableToCheck, string valueToCheck, string validValueInfoString,
            bool onlyNullCheck = false)
        {
            // tables[tableToCheck] still throws for an unknown table name; only the key read below
            // is guarded.
            foreach (DataRow row in tables[tableToCheck].Rows)
            {
                long key = 0;
                try
                {
                    key = (long)row[tableToCheck + KEY_IDENTIFIER_STRING];
                }
                catch
                {
                    key = -1;
                }
                var index = tableToCheck + "." + valueToCheck;

                // DataRow returns DBNull, not null, for missing values, so both are treated as
                // missing.
                if (row[valueToCheck] == null || row[valueToCheck] is DBNull)
                {
                    DataIssue issue = new MissingDataIssue()
                    {
                        KeyValue = key,
                        BrokenColumnName = index
                    };

                    data.DataIssues.Add(issue);
                }
                else
                {
                    // With onlyNullCheck set, validValues is never consulted, so a caller may pass
                    // an empty sequence.
                    if (onlyNullCheck)
                        continue;

                    var value = row[valueToCheck];
                    // Contains compares boxed values with Equals, so candidates must have the
                    // column's exact type: an int 1 does not match a long column value 1, and a
                    // double 0.5 does not match a float 0.5.
                    if (!validValues.Contains(value))
                    {
                        DataIssue issue = new InvalidDataIssue()
                        {
                            KeyValue = key,
                            BrokenColumnName = index,
                            WrongValueString = row[valueToCheck].ToString(),
                            ValidValueInfoString = validValueInfoString
                        };

                        data.DataIssues.Add(issue);
                    }
                }
            }
        }

        /// <summary>
        /// A null SiteID fails the string cast inside the filter and throws once the loop starts
        /// enumerating the query.
        /// </summary>
        public void MissingData_CheckForApostrophesInSiteDescription(DataIntegrityData data, Dictionary<string, DataTable> tables)
        {
            // The replacement value strips every apostrophe, e.g. O'Brien becomes 'OBrien' as a
            // SQL literal.
            var rows = tables["SiteDescription"].Rows.Cast<DataRow>().Where(c => ((string)c["SiteID"]).Contains("'"));
            foreach (var row in rows)
            {
                DataIssue issue = new InvalidDataIssue()
                {
                    KeyValue = (long)row["SiteDescription_Key"],
                    BrokenColumnName = "SiteDescription.SiteID",
                    WrongValueString = row["SiteID"].ToString(),
                    ValidValueInfoString = "The Site ID cannot contain a ' character.",
                    DefaultValue = "'" + row["SiteID"].ToString().Replace("'", "") + "'"
                };

                data.DataIssues.Add(issue);
            }
        }

        /// <summary>
        /// CT_Key is cast to long in every row, so the column must be a non-null bigint; Any stops
        /// at the first row with key 0, giving at most one issue.
        /// </summary>
        public void MissingData_CheckForCTofOne(DataIntegrityData data, Dictionary<string, DataTable> tables)
        {

            // Reports the presence of a CT row with key 0, always using KeyValue 1.
            if (tables["CT"].Rows.Cast<DataRow>().Any(c => (long)c["CT_Key"] == 0))
            {
                data.DataIssues.Add(new MissingDataIssue()
                {
                    KeyValue = 1,
                    BrokenColumnName = "CT.CT_Key",
                    DefaultValue = "0"
                });
            }
        }

        public void MissingData_CheckForMeterNetworkAddress(DataIntegrityData data, Dictionary<string, DataTable> tables)
        {
            var rows = tables["SiteDescription"].Rows.Cast<DataRow>().Where(c => (c.IsNull("MeterNetworkAddress") || ((string)c["MeterNetworkAddress"]) != "0.0.0.0"));
            foreach (var row in rows)
            {
                DataIssue issue = new InvalidDataIssue()
                {
                    KeyValue = (long)row["SiteDescription_Key"],
                    BrokenColumnName = "SiteDescription.MeterNetworkAddress",
                    WrongValueString = row["MeterNetworkAddress"].ToString(),
                    ValidValueInfoString = "The Site Value needs to always be 0.0.0.0",
                    DefaultValue = "'0.0.0.0'"
                };

                data.DataIssues.Add(issue);
            }
        }

        /// <summary>
        /// DBNull.ToString returns an empty string, so a null LastModified is caught here as well
        /// as an empty one; any non-null date converts to non-empty text and passes.
        /// </summary>
        public void MissingData_CheckForValidDateTimeOn(DataIntegrityData data, Dictionary<string, DataTable> tables)
        {
            var rows = tables["SiteDescription"].Rows.Cast<DataRow>()
                .Where(c => string.IsNullOrEmpty(c["LastModified"].ToString()));

            foreach (var row in rows)
            {
                // The default is the local time at the moment the check runs, quoted for SQL; in
                // this custom format '/' becomes the current culture's date separator and tt its
                // AM/PM designator.
                DataIssue issue = new InvalidDataIssue()
                {
                    KeyValue = (long)row["SiteDescription_Key"],
                    BrokenColumnName = "SiteDescription.LastModified",
                    WrongValueString = row["LastModified"].ToString(),
                    ValidValueInfoString = "The value of LastModified needs to not be null or empty.",
                    DefaultValue = "'" + DateTime.Now.ToString("M/d/yyyy h:mm:ss tt") + "'"
                };
                data.DataIssues.Add(issue);
            }
        }

        /// <summary>
        /// PhantomLoadSetup_Key values of 0 count as no setup, so only masters with a non-zero
        /// setup key are candidates for deletion.
        /// </summary>
        public void MissingData_CheckForEmptyPhantomLoadTests(DataIntegrityData data, Dictionary<string, DataTable> tables)
        {
            // The handler wraps the whole scan, so an exception abandons the remaining rows while
            // issues already added stay in the list.
            try
            {
                // A phantom load test with no interval detail rows is reported for deletion.
                var rows = tables["MeterTestMaster"].Rows.Cast<DataRow>().Where(c => !c.IsNull("PhantomLoadSetup_Key") && (long)c["PhantomLoadSetup_Key"] != 0);
                foreach (var row in rows)
                {
                    // Each candidate master rescans all interval detail rows, so the cost grows as
                    // masters times details.
                    if (!tables["MeterTestIntervalDetail"].Rows.Cast<DataRow>().Any(c => (long)c["MeterTestMaster_Key"] == (long)row["MeterTestMaster_Key"]))
                    {
                        data.DataIssues.Add(new DeletedDataIssue()
                        {
                            KeyValue = (long)row["MeterTestMaster_Key"],
                            BrokenColumnName = "MeterTestMaster.MeterTestMaster_Key"
                        });
                    }
                }
            }
            //During import dates this will not execute properly because the field isn't in the database yet
            catch { }
        }

        /// <summary>
        /// Treats every column ending in "_Key" that does not contain its own table name, plus
        /// ComponentKey, as a link and looks up the referenced row.
        /// </summary>
        public void CheckForBrokenLinkedData(DataIntegrityData data, Dictionary<string, DataTable> tables)
        {
            // Each table is scanned for link columns found by GetForginKeys, and each row's value
            // in those columns is searched for in the referenced table; a table with no link
            // columns is skipped entirely.
            foreach (var key in tables.Keys)
            {
                var table = tables[key];
                var forgeinKeys = GetForginKeys(table, key);

                foreach (var linkInfo in forgeinKeys)
                {
                    //Assign Key and Related Key
                    foreach (DataRow row in tables[key].Rows)
                    {
                        // 0 means no link: it is the value kept when the column is null or
                        // unreadable, and the lookup below is skipped for it.
                        long value = 0;
                        try
                        {
                            if (!row.IsNull(linkInfo.LocalKey))
                            {
                                value = (long)row[linkInfo.LocalKey];
                            }
                            else
                            {
                                // A null link is reported as missing with default 0; zero is then
                                // skipped by the lookup below.
                                data.DataIssues.Add(new MissingDataIssue()
                                {
                                    KeyValue = (long)row[key + KEY_IDENTIFIER_STRING],
                                    BrokenColumnName = key + "." + linkInfo.LocalKey,
                                    DefaultValue = "0"
                                });
                            }
                        }
                        catch (Exception)
                        {
                            // Reached when the value is not a long, e.g. an int column, and adds
                            // the same missing issue as a null does; building either issue reads
                            // the table's own long key named after the table plus _Key, so a table
                            // lacking it throws out of the method.
                            data.DataIssues.Add(new MissingDataIssue()
                            {
                                KeyValue = (long)row[key + KEY_IDENTIFIER_STRING],
                                BrokenColumnName = key + "." + linkInfo.LocalKey,
                                DefaultValue = "0"
                            });
                        }

                        if (value != 0)
                        {
                            // Placeholder that every path reaching the lookup replaces; the
                            // component case either assigns Meter or CT or skips the row.
                            DataTable tableToLook = new DataTable();
                            var remoteKeyUsing = linkInfo.RemoteKey;
                            // A MasterTestRecord_Key value that matches a ComponentTestRecord key
                            // is looked up in that table instead.
                            if (linkInfo.RemoteKey == "MasterTestRecord_Key")
                            {
                                // When remapped, the table lookup below strips _Key and searches
                                // ComponentTestRecord, so a value found there is not reported for
                                // this link even if MasterTestRecord lacks it.
                                var result = tables["ComponentTestRecord"].Rows.Cast<DataRow>().Any(c => (long)c["ComponentTestRecord_Key"] == value);
                                if (result)
                                    remoteKeyUsing = "ComponentTestRecord_Key";
                            }
                            if (linkInfo.RemoteKey == "ComponentKey")
                            {
                                // Only Meter and CT components are resolved; other types are
                                // not checked here.
                                ComponentType type = (ComponentType)(int)row["ComponentType"];
                                // The cast requires ComponentType to be stored as an int; the
                                // default branch's continue applies to the enclosing row loop and
                                // moves to the next row of the table.
                                switch (type)
                                {
                                    case ComponentType.Meter:
                                        tableToLook = tables["Meter"];
                                        remoteKeyUsing = "Meter_Key";
                                        break;
                                    case ComponentType.CT:
                                        tableToLook = tables["CT"];
                                        remoteKeyUsing = "CT_Key";
                                        break;
                                    default:
                                        continue;
                                }
                            }
                            else
                            {
                                // The referenced table name is the key name without "_Key", e.g.
                                // "Meter_Key" looks in Meter.
                                tableToLook = tables[remoteKeyUsing.Replace(KEY_IDENTIFIER_STRING, "")];
                            }


                            // The referenced key column is cast to long in every row it checks,
                            // and the scan ends at the first match.
                            if (!tableToLook.Rows.Cast<DataRow>().Any(c => (long)c[remoteKeyUsing] == value))
                            {
                                var colmIndex = key + "." + linkInfo.LocalKey;

                                // These links are handled specially: phantom setup links are
                                // ignored, and orphaned component and master records are reported
                                // for deletion rather than as broken links.
                                switch (colmIndex)
                                {
                                    // Each continue in this switch moves to the next row without
                                    // touching BrokenLinks or IntegrityLevel.
                                    case "PhantomLoadTest.PhantomLoadSetup_Key":
                                        continue;
                                    // Reached only for Meter and CT components, since rows of
                                    // other types left the loop before the lookup.
                                    case "ComponentTestRecord.ComponentKey":
                                        var issue = new DeletedDataIssue
                                        {
                                            KeyValue = (long)row["ComponentTestRecord_Key"],
                                            BrokenColumnName = "ComponentTestRecord.ComponentKey"
                                        };
                                        data.DataIssues.Add(issue);
                                        continue;
                                    // The deletion issue is keyed by the master record's own key,
                                    // so it targets the orphaned master record rather than the
                                    // missing site.
                                    case "MasterTestRecord.SiteDescription_Key":
                                        var issue1 = new DeletedDataIssue
                                        {
                                            KeyValue = (long)row["MasterTestRecord_Key"],
                                            BrokenColumnName = "MasterTestRecord.SiteDescription_Key"
                                        };
                                        data.DataIssues.Add(issue1);
                                        continue;
                                }

                                // BrokenLinks records only the dangling value and the column
                                // holding it; the issue below adds the key of the row that holds
                                // it.
                                data.BrokenLinks.Add(new BrokenLinkInfo
                                {
                                    Key = value,
                                    ValueName = key + "." + linkInfo.LocalKey
                                });

                                // LinkInfo carries the local and remote key names; for a suffixed
                                // column such as CT_A_Key the remote name is CT_Key.
                                BrokenLinkDataIssue linkIssue = new()
                                {
                                    BrokenKey = value,
                                    BrokenColumnName = key + "." + linkInfo.LocalKey,
                                    LinkInfo = linkInfo,
                                    KeyValue = (long)row[key + KEY_IDENTIFIER_STRING]
                                };
                                data.DataIssues.Add(linkIssue);

                                // Any broken link not handled above marks the whole database as
                                // bad.
                                data.IntegrityLevel = IntegrityLevel.Bad;
                            }
                        }
                    }
                }
            }

            // A second pass over component records reports broken Meter and CT links as
            // BrokenLinkDataIssue, in addition to the deletion issues from the loop above.
            foreach (DataRow row in tables["ComponentTestRecord"].Rows)
            {
                // Unlike the first pass, this loop adds no BrokenLinks entries and leaves
                // IntegrityLevel unchanged; it skips ComponentKey 0 and types other than Meter and
                // CT.
                ComponentType type = (ComponentType)(int)row["ComponentType"];
                if ((long)row["ComponentKey"] != 0)
                {
                    switch (type)
                    {
                        case ComponentType.Meter:
                            // Finding the key breaks out of the switch with no issue; otherwise
                            // the issue names Meter_Key as the remote key.
                            if (tables["Meter"].Rows.Cast<DataRow>()
                                .Any(c => (long)c["Meter_Key"] == (long)row["ComponentKey"]))
                                break;

                            BrokenLinkDataIssue issue = new()
                            {
                                BrokenKey = (long)row["ComponentKey"],
                                BrokenColumnName = "ComponentTestRecord.ComponentKey",
                                LinkInfo = new ComponentLinkInfo()
                                {
                                    LocalKey = "ComponentKey",
                                    RemoteKey = "Meter_Key"
                                },
                                KeyValue = (long)row["ComponentTestRecord_Key"]
                            };
                            data.DataIssues.Add(issue);
                            break;
                        case ComponentType.CT:
                            // Same check as the Meter case, with CT_Key as the remote key.
                            if (tables["CT"].Rows.Cast<DataRow>()
                                .Any(c => (long)c["CT_Key"] == (long)row["ComponentKey"]))
                                break;

                            BrokenLinkDataIssue issue1 = new()
                            {
                                BrokenKey = (long)row["ComponentKey"],
                                BrokenColumnName = "ComponentTestRecord.ComponentKey",
                                LinkInfo = new ComponentLinkInfo()
                                {
                                    LocalKey = "ComponentKey",
                                    RemoteKey = "CT_Key"
                                },
                                KeyValue = (long)row["ComponentTestRecord_Key"]
                            };
                            data.DataIssues.Add(issue1);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Columns named like CT_A_Key reference the table before the first underscore, e.g.
        /// CT_Key; MeterTestGroup_Key is never treated as a link.
        /// </summary>
        public List<ComponentLinkInfo> GetForginKeys(DataTable toGetFrom, string tableName)
        {
            // Returns one ComponentLinkInfo per qualifying column in column order; a table with no
            // such columns gives an empty list.
            List<ComponentLinkInfo> linkInfos = new List<ComponentLinkInfo>();
            foreach (DataColumn colm in toGetFrom.Columns)
            {
                // Example in table Meter: a column MeterTestMaster_Key is skipped because its name
                // contains "Meter", while ComponentKey is kept in any table.
                string column = colm.ColumnName;
                // Contains, not EndsWith, is used, so any column with "_Key" anywhere in its name,
                // or whose name includes the table name, is affected.
                if ((column.Contains(KEY_IDENTIFIER_STRING) && !column.Contains(tableName)
                    && column != "MeterTestGroup_Key") || column == "ComponentKey")
                {
                    if (column.Contains("_A_") || column.Contains("_B_") || column.Contains("_C_"))
                    {
                        //It's a component identifier that needs clean up.
                        string remoteKeyUpdated = column.Split("_")[0] + KEY_IDENTIFIER_STRING;
                        linkInfos.Add(new ComponentLinkInfo()
                        {
                            LocalKey = column,
                            RemoteKey = remoteKeyUpdated
                        });
                    }
                    else
                    {
                        // Other key columns point to the table of the same name, e.g.
                        // SiteDescription_Key in MasterTestRecord resolves to SiteDescription;
                        // ComponentKey keeps RemoteKey ComponentKey, which selects the type switch
                        // in CheckForBrokenLinkedData.
                        linkInfos.Add(new ComponentLinkInfo()
                        {
                            LocalKey = column,
                            RemoteKey = column
                        });
                    }
                }
            }

            return linkInfos;
        }

        public void CheckForDuplicateData(DataIntegrityData data, Dictionary<string, DataTable> tables)
        {
        }

        public void FixIssue(DataIssue toFix)
        {
        }

        /// <summary>
        /// Applies every issue on one open connection in the order given; an exception stops the
        /// remaining fixes, and earlier ones stay applied.
        /// </summary>
        public void FixIssueRange(IEnumerable<DataIssue> toFix, FileInfo toValidate)
        {
            ToValidate = toValidate;
            SchemaIntegrityData integrity = new();
            string file = toValidate.FullName;
            using (var connection = new SqlCeConnection(new System.Data.Common.DbConnectionStringBuilder { ["Data Source"] = file }.ConnectionString))
            {
                // The connection is opened once and shared, so each issue's Fix runs against the
                // same open session in the order toFix yields them, with no transaction started
                // here.
                connection.Open();
                foreach (DataIssue issue in toFix)
                {
                    issue.Fix(connection);
                }

                // Close runs only after every Fix call returns; on an exception the using block
                // still disposes the connection.
                connection.Close();
            }
        }
    }
}
