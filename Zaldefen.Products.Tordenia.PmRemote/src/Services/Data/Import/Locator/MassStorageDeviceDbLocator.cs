/*
 * Finds an analyzer exposed as a removable drive and reads or replaces its database file there.
 * LocatePowermaster scans ready removable drives and picks the first one with PowerMaster.exe at
 * its root and PowerMasterDatabase.sdf in its PowerMaster subfolder. The locate and push methods
 * all build on that root, so the drive must still be attached when each one is called.
 */
using System;
using System.IO;
using System.Linq;


namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Import.Locator {

	/// <summary>
	/// Helper class to locate serviceable meta-data and raw data on mass-storage device targets
	/// </summary>
	public class MassStorageDeviceDbLocator : ILegacyDatabaseLocator, IDisposable {

		/// <summary>
		/// Locates a mass-storage (usb stick) device that has a valid local database file on it.
		/// </summary>
		/// <param name="dirInfo">the associated root directory</param>
		/// <returns>true if found, false otherwise</returns>
		public bool LocateDatabaseDirectory(out DirectoryInfo dirInfo) {
			try {
				dirInfo = LocatePowermaster();
				// Any exception while enumerating drives is treated the same as finding no
				// analyzer.
				return dirInfo != null;
			} catch {
				dirInfo = null;
				return false;
			}
		}

		/// <summary>
		/// Pushes the provided database file to the inspector 
		/// </summary>
		/// <param name="toSend">the database to push</param>
		/// <returns>if the copy to the destination was successful or not</returns>
		public bool PushToAnalyzer(FileInfo toSend) {
			// The database is overwritten in place at the fixed
			// PowerMaster\PowerMasterDatabase.sdf path; unlike the locate methods, nothing here
			// catches an exception.
			var destination = LocatePowermaster();
			if (destination == null) { return false; }
			toSend.CopyTo(Path.Combine(destination.FullName, "PowerMaster", "PowerMasterDatabase.sdf"), true);
			return true;
		}

		/// <summary>
		/// Locates the Powermaster's filesystem root on the given device
		/// </summary>
		/// <returns>the root dir info</returns>
		protected DirectoryInfo LocatePowermaster() {
			var removables = from drive in DriveInfo.GetDrives()
							 where drive.IsReady && drive.DriveType == DriveType.Removable
							 select drive.RootDirectory;

			foreach (var drive in removables) {
				var exe = new FileInfo(Path.Combine(drive.FullName, "PowerMaster.exe"));
				var sdf = GetPowermasterLocalSdf(drive);

				// Both files must exist, so a drive with only one of them is skipped; when several
				// drives qualify, drive enumeration order decides which one wins.
				if (exe.Exists && sdf.Exists) { return drive; }
			}
			return null;
		}

		/// <summary>
		/// Gets the local database file of the target drive. 
		/// </summary>
		/// <returns>a reference to the metadata file</returns>
		protected FileInfo GetPowermasterLocalSdf(DirectoryInfo pmRoot) {
			return new FileInfo(Path.Combine(pmRoot.FullName, "PowerMaster", "PowerMasterDatabase.sdf"));
		}

		/// <summary>
		/// Locates a local database file as well as an inspector mass-storage connection. If both are found, they are returned.
		/// </summary>
		/// <param name="fileInfo">the local database file</param>
		/// <returns>true if the local database file and inspector volume were found, or false otherwise.</returns>
		public bool LocateDatabase(out FileInfo fileInfo) {
			try {
				var targetDevice = LocatePowermaster();
				// When no drive qualifies, LocatePowermaster returns null and reading FullName
				// throws, which the catch turns into false.
				fileInfo = new FileInfo(Path.Combine(targetDevice.FullName, "PowerMaster", "PowerMasterDatabase.sdf"));
				return true;
			} catch {
				fileInfo = null;
				return false;

			}
		}

		public void Dispose() { }
	}
}
