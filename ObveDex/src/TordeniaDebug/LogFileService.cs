/*
 * Appends one timestamped line, tagged with the sender's runtime type name, to a log file in the
 * user's Documents folder under the process name.
 */
using System.Diagnostics;
using System.IO;

namespace ObveDex.TordeniaDebug
{
    public static class LogFileService
    {
        private const string EASY_LOG_FILE_LOCATION = "EasyLogFile.txt";

        public static void EasyLog(object sender, object to_log)
        {
            string documentsFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
            string processName = Process.GetCurrentProcess().ProcessName;
            FileInfo logFileInfo = new FileInfo(Path.Combine(documentsFolder, processName, "Logs", "EasyLog.txt"));

            if (!logFileInfo.Directory.Exists)
            {
                logFileInfo.Directory.Create();
            }

            // The whole existing file is read and written back with the new line added, so each
            // call costs time in proportion to the log's size.
            string oldLogs = "";
            if (logFileInfo.Exists)
            {
                oldLogs += File.ReadAllText(logFileInfo.FullName);	// Get Existing Logs
            }

            File.WriteAllText(logFileInfo.FullName,
                              oldLogs + $"[{System.DateTime.Now.ToString()}][{sender.GetType().Name}]> {to_log.ToString()} \n");
        }
    }
}
