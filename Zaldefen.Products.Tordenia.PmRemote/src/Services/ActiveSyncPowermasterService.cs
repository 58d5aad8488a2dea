/*
 * Backs up and replaces the analyzer's database file through ActiveSyncDeviceService. Backups go
 * under the app data folder with a time-stamped name, and the most recent name is kept in
 * LastBackupFilePath.
 */
using System;
using System.IO;

namespace Zaldefen.Products.Tordenia.PmRemote.Services
{
    public static class ActiveSyncPowermasterService
    {
        public const string ANALYZER_DATABASE_LOCATION = "Flash/PowerMaster/PowerMasterDatabase.sdf";
        public const string DATABASE_BACKUP_LOCATION = "\\Database\\Backups";

        /// <summary>
        /// Can ActiveSync communcate with the device
        /// </summary>
        public static bool CanUse
        {
            get
            {
                try
                {
                    // Wraps ActiveSyncDeviceService.CanUse, which throws when no device is
                    // present, so callers get false instead.
                    return ActiveSyncDeviceService.CanUse;
                }
                catch
                {
                    return false;
                }
            }
        }

        public static string LastBackupFilePath { get; set; } = "";

        /// <summary>
        /// The leading backslash is trimmed because Path.Combine would treat a rooted second part
        /// as the whole result.
        /// </summary>
        public static string DefaultSaveLocation => Path.Combine(HiddenFileLocationService.GetAppDataFolder(), DATABASE_BACKUP_LOCATION.TrimStart('\\'));

        public static bool BackupAnalyzerDatabase(string pathToBackup)
        {
            // Returns false unless a connection has already been opened; the protocol is then
            // reopened before the copy.
            if (ActiveSyncDeviceService.CommunicationProtocol == null || ActiveSyncDeviceService.CommunicationProtocol.Connected == false)
                return false;
            try
            {
                ActiveSyncDeviceService.OpenProtocol();

                ActiveSyncDeviceService.GetFile(ANALYZER_DATABASE_LOCATION, pathToBackup);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool BackupAnalyzerDatabase() => BackupAnalyzerDatabase(GetFilePath());
        
        public static string GetFilePath() {

            // The file is named month-day-year-hour-minute and .sdf, inside the Backups folder.
            LastBackupFilePath = Path.Combine(DefaultSaveLocation, DateTime.Now.ToString("MM-dd-yyyy-HH-mm") + ".sdf");
            return LastBackupFilePath;
        }

        public static bool BackupAnalyzerDatabase(string backupPath, out DirectoryInfo dirInfo)
        {
            LastBackupFilePath = backupPath;
            var outVal =  BackupAnalyzerDatabase(backupPath);
            dirInfo = new DirectoryInfo(Path.GetDirectoryName(backupPath));

            return outVal;
        }

        /// <summary>
        /// The out directory is the folder holding the backup file, which is computed even when the
        /// copy fails.
        /// </summary>
        public static bool BackupAnalyzerDatabase(out DirectoryInfo dirInfo) {
            string saveLocation = GetFilePath();
            var outVal = BackupAnalyzerDatabase(saveLocation);
            dirInfo = new DirectoryInfo(Path.GetDirectoryName(saveLocation));
            return outVal;
        }



        /// <summary>
        /// Place an updated database on the analyzer. This will override what it already has
        /// </summary>
        /// <param name="fromLocation"></param>
        /// <returns></returns>
        public static bool PushDatabaseToAnalyzer(string fromLocation)
        {
            try
            {
                // Overwrites the database file at ANALYZER_DATABASE_LOCATION on the device.
                return ActiveSyncDeviceService.PushFile(fromLocation, ANALYZER_DATABASE_LOCATION);
            }
            catch
            {
                return false;
            }
        }
    }
}
