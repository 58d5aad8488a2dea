/*
 * Writes collected schema and data validation issues to a timestamped plain text log and returns
 * the file's location. The text is built in memory, schema section first and then the data
 * section, and written in one call. Each issue is numbered from zero within its section. The async
 * variant runs the same work on the thread pool.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using ObveDex.Data.Integrity;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Validation
{
    public class SDFValidationLogFileService
    {
        #region Properties
        private IEnumerable<SchemaIssue> SchemaIssues { get; set; }
        private IEnumerable<DataIssue> DataIssues { get; set; }
        public string SchemaIssuesHeader { get; set; } = "SCHEMA ISSUES";
        public string DataIssuesHeader { get; set; } = "DATA ISSUES";

        //default value
        private string LogFileLocation { get; set; } = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        #endregion

        #region Ctor
        public SDFValidationLogFileService(IEnumerable<SchemaIssue> schemaIssues, IEnumerable<DataIssue> dataIssues)
        {
            SchemaIssues = schemaIssues;
            DataIssues = dataIssues;
        }

        public SDFValidationLogFileService(IEnumerable<SchemaIssue> schemaIssues, IEnumerable<DataIssue> dataIssues, string logFileLocation)
            : this(schemaIssues, dataIssues)
        {
            LogFileLocation = logFileLocation;
        }
        #endregion

        /// <summary>
        /// Outputs issues to a file and returns file info.
        /// </summary>
        /// <returns>File location where file was created</returns>
        public FileInfo PrintIssues()
        {
            // The name carries the time to the second, so two calls within the same second target
            // one file, and File.WriteAllText overwrites the earlier log.
            string logFileDestination = Path.Combine(LogFileLocation, "PRM_DataValidationFix " + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".log");

            try
            {
                StringWriter fileOutput = new StringWriter();

                fileOutput.WriteLine("[ " + SchemaIssuesHeader + " ]");
                int count = 0;

                foreach (SchemaIssue i in SchemaIssues)
                {
                    // E.g. two schema issues print as "0: ..." and "1: ..."; the counter restarts
                    // at zero for the data section.
                    fileOutput.WriteLine($"{count}: {i.ResolutionString}");
                    count++;
                }

                fileOutput.WriteLine("[ " + DataIssuesHeader + " ]");
                count = 0;

                foreach (DataIssue i in DataIssues)
                {
                    fileOutput.WriteLine($"{count}: {i.ResolutionString}");
                    count++;
                }

                File.WriteAllText(logFileDestination, fileOutput.ToString());
            }
            catch (Exception ex)
            {
                throw;
            }

            // Any exception inside the try, such as a null issue list or an unwritable folder, is
            // passed on to the caller, so this FileInfo is only returned once the log was written.
            return new FileInfo(logFileDestination);
        }


        public async Task<FileInfo> PrintIssuesAsync()
        {
            return await Task.Run(() =>
            {
                return PrintIssues();
            });
        }
    }
}
