/*
 * Adapts ActiveSyncPowermasterService to the ILegacyDatabaseLocator contract. Retrieving backs up
 * the analyzer database and reports the backup file, the export directory is the service's default
 * save location, and pushing forwards the file path to the service. Dispose does nothing.
 */
using System;
using System.IO;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Import.Locator {

	/// <summary>
	/// Helper class to locate serviceable meta-data and raw data on active sync device targets
	/// </summary>
	public class ActiveSyncDbLocator : ILegacyDatabaseLocator, IDisposable {

		public string LastRetrievedFilePath = "";

		public void Dispose() { }

		/// <summary>
		/// Finds a local database file as well an inspector device database file and copies the inspector file to the Active Sync default save location.
		/// </summary>
		/// <param name="fileInfo">The Local database file.</param>
		/// <returns>True if they were both found and false if not.</returns>
		public bool LocateDatabase(out FileInfo fileInfo) {
			try {
				// The out directory from the backup is discarded, and the file comes from the
				// service's LastBackupFilePath after a successful backup. Any exception becomes
				// false with a null file.
				if (ActiveSyncPowermasterService.BackupAnalyzerDatabase(out var dirInfo)) {
					fileInfo = new FileInfo(ActiveSyncPowermasterService.LastBackupFilePath);
					return true;
				} else {
					fileInfo = null;
					return false;
				}
			} catch (Exception){
				fileInfo = null;
				return false;
			}
		}

		/// <summary>
		/// Gets the Local directory to be used as an Export target.
		/// </summary>
		/// <param name="dirInfo">The Local Directory target.</param>
		/// <returns>Returns true if the directory has been accessed successfully and false if not.</returns>
		public bool LocateDatabaseDirectory(out DirectoryInfo dirInfo) {
			dirInfo = new DirectoryInfo(ActiveSyncPowermasterService.DefaultSaveLocation);
			// Creates the directory on first use, so this always returns true unless creation
			// throws.
			if (!dirInfo.Exists) dirInfo.Create();
			return true;
		}

		/// <summary>
		/// Pushes a local psdb file to the inspector.
		/// </summary>
		/// <param name="toSend">The Local database file to be moved to the device. </param>
		/// <returns>True if the push was successful and false if it was not.</returns>
		public bool PushToAnalyzer(FileInfo toSend) {
			// Returns the service's own result; unlike LocateDatabase, exceptions from the push
			// are not caught here.
			if (ActiveSyncPowermasterService.PushDatabaseToAnalyzer(toSend.FullName))
				return true;
			return false;
		}

		/// <summary>
		/// Creates a new Blank database file for manipulation in the data workbench.
		/// </summary>
		/// <returns>FileInfo of the new database.</returns>
		protected FileInfo CreateNewDatabase() {
			return SdfManagementService.CreateBlankSDF();
		}
	}
}
