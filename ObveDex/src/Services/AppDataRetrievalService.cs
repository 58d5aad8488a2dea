/*
 * Builds the application's folder under the user's application data directory and can create it on
 * request.
 */
using System;
using System.IO;

namespace ObveDex.Services
{
    public static class AppDataRetrievalService
    {
        /// <summary>
        /// Folder name appended to the application data path.
        /// </summary>
        private static string ApplicationName { get; set; } = "PRM";

        public static string GetAppDataFilePath()
        {
            var result =
                Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    ApplicationName
                    );
            return result;
        }
        public static DirectoryInfo GetAppDataDirectoryInfo(bool ensureExist = true)
        {
            var result = new DirectoryInfo(GetAppDataFilePath());
            // With ensureExist false, the returned DirectoryInfo may point at a folder that does
            // not exist yet.
            if (ensureExist)
            {
                if (result.Exists == false)
                {
                    result.Create();
                }
            }
            return result;
        }
    }
}
