/*
 * Exchanges the database with a networked analyzer through a TCP file server and a UDP discovery
 * broadcaster. The constructor starts both servers and does not return until a client connects,
 * and every later transfer addresses client 0. Fetched files land in an SDF folder under the
 * hidden app data folder. Each local path helper also writes its path into the shared
 * BasicTestDataRecordService.FilePath, so the last helper called decides what it points to.
 * Dispose stops both servers.
 */
using System;
using System.IO;
using System.Linq;
using Tordenia.Comm.TCP;
using Tordenia.Comm.UDP;
using ObveDex.Data.Services;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Import.Locator {
	/// <summary>
	/// Helper class for dealing with the Pesudo File System that the product uses to interface with external systems for 
	/// providing seriviceable meta-data and raw test data
	/// </summary>
	public class NetworkedDbLocator : ILegacyDatabaseLocator, IDisposable {

		/// <summary>
		/// Seconds the constructor waits for the first client before giving up.
		/// </summary>
		public const int CONNECTION_TIMEOUT = 130;

		/// <summary>
		/// Paths on the analyzer's side, in its backslash form; the database path is used both to
		/// fetch the database and to overwrite it.
		/// </summary>
		public const string ANALYZER_DATABASE_PATH = "\\Flash\\PowerMaster\\PowerMasterDatabase.sdf";
		public const string ANALYZER_DATABASE_DIR = "\\Flash\\PowerMaster";
		public const string ANALYZER_SERIAL_NUMBER_PATH = "\\Flash\\SerialNumber.txt";
		/// <summary>
		/// Relative to the hidden app data folder.
		/// </summary>
		public const string LOCAL_DATABASE_LOCATION = @"SDF\PowerMasterDatabase.sdf";

		public TCPFileServer FileServer { get; set; }
		public UdpDiscoveryBroadcaster UdpServer { get; set; }


		/// <summary>
		/// Create an instance of the Networked Db Locator telling the Inspector that this device is ready to recieve data via the configured TCP and UDP ports 
		/// </summary>
		public NetworkedDbLocator() {
			var fServer = new TCPFileServer(Settings.Default.DataSync_Port); // open file sync service.
			fServer.StartServer();
			FileServer = fServer;
			UdpServer = new UdpDiscoveryBroadcaster(Settings.Default.DataSync_IPv4, Settings.Default.DataSync_Udp_Port);
			UdpServer.StartBroadcasting();
			DateTime start = DateTime.Now;
			// Checks the client count repeatedly, blocking the calling thread. After 130 seconds
			// with no client, both servers are stopped before throwing, so a failed construction
			// leaves nothing running.
			while (FileServer.Clients.Count<1) {
				if (DateTime.Now - start > TimeSpan.FromSeconds(CONNECTION_TIMEOUT)) {
					fServer.StopServer();
					UdpServer.StopBroadcasting();
					throw new Exception("No Clients Connected to the Network. Make sure that the analyzer is connected and the network is configured correctly.");
				}
			}
		}
		~NetworkedDbLocator() { }
		/// <summary>
		/// Creates a local temporary database file path for the file to be stored upon retrieval from the inspector device or network. 
		/// </summary>
		/// <param name="file_name">Name of the file to be stored on the local device</param>
		/// <returns>The file path location where the file to be stored in </returns>
		private string GetLocalFile(string file_name) {
			// Places the named file directly in the SDF folder, creating the folder if needed, so
			// fetched blobs and the serial number file sit beside the database.
			var fullFilePath = new FileInfo(Path.Combine(HiddenFileLocationService.GetAppDataFolder(), "SDF", file_name));
			var directory = fullFilePath.Directory;
			if (!directory.Exists) directory.Create();
			BasicTestDataRecordService.FilePath = fullFilePath.FullName;
			return fullFilePath.FullName;
		}
		/// <summary>
		/// Creates a local temporary database file path for the file to be stored upon retrieval from the inspector device or network. 
		/// </summary>
		/// <returns>The file path location where the file to be stored in </returns>
		private string GetLocalFile() {
			var fullFilePath = new FileInfo(Path.Combine(HiddenFileLocationService.GetAppDataFolder(), LOCAL_DATABASE_LOCATION));
			var directory = fullFilePath.Directory;
			if (!directory.Exists) directory.Create();
			BasicTestDataRecordService.FilePath = fullFilePath.FullName;
			return fullFilePath.FullName;
		}
		/// <summary>
		/// Gets the File Path of local database file to populate when retrieving the file from the inspector device
		/// </summary>
		/// <returns></returns>
		private string GetFileLocation()
		{
			// Resolves the same path as the parameterless GetLocalFile and has the same FilePath
			// side effect.
			var fullFilePath = new FileInfo(Path.Combine(HiddenFileLocationService.GetAppDataFolder(), LOCAL_DATABASE_LOCATION));
			var directory = fullFilePath.Directory;
			if (!directory.Exists) directory.Create();
			BasicTestDataRecordService.FilePath = fullFilePath.FullName;
			return fullFilePath.FullName;
		}
		/// <summary>
		/// Gets the system serial number from the Analyzer
		/// </summary>
		/// <param name="client_id"> the client id </param>
		/// <returns></returns>
		private string GetSerialNumber(ushort client_id) {
			var sn = new FileInfo(GetLocalFile("SerialNumber.txt"));
			// Downloads the analyzer's serial number file from client 0 and returns its text
			// unmodified.
			FileServer.GetFile(0, sn.FullName, NetworkedDbLocator.ANALYZER_SERIAL_NUMBER_PATH);
			return File.ReadAllText(sn.FullName);
		}

		/// <summary>
		/// Locates the database, the collective Waveform, Harmonic and Spectrogram data blobs incase they are needed later on, and retrieves them from the analyzer.
		/// </summary>
		/// <param name="fileInfo"> The file info of the meta-data database file</param>
		/// <returns></returns>
		public bool LocateDatabase(out FileInfo fileInfo) {
			if (FileServer.Clients.Count > 0) {
				var serialNumber = GetSerialNumber(0);
				// Only analyzers whose serial number starts with one of these two prefixes also
				// have their waveform and harmonic blobs copied down, each to a file of the same
				// name in the local SDF folder.
				if (serialNumber.StartsWith("3302") || serialNumber.StartsWith("6618") ) {
					var dataBlobsToGet = FileServer.GetFileNames(0, NetworkedDbLocator.ANALYZER_DATABASE_DIR).Where(c => c.Contains(".waveform") || c.Contains(".harmonic"));
					foreach (var file in dataBlobsToGet) {
						var remoteFile = new FileInfo(file);
						FileServer.GetFile(0, GetLocalFile(remoteFile.Name), file);
					}
				}

				// The database is fetched last, so the shared FilePath ends up pointing at the
				// local database copy rather than at a blob or the serial number file.
				FileServer.GetFile(0, GetLocalFile(), NetworkedDbLocator.ANALYZER_DATABASE_PATH);
				fileInfo = new FileInfo(GetLocalFile());
				return true;
			} else {
				fileInfo = null;
				return false;
			}
		}

		/// <summary>
		/// Locates the Database Directory.
		/// </summary>
		/// <param name="dirInfo"> the data base directory </param>
		/// <returns> returns true when the directory has been found. </returns>
		public bool LocateDatabaseDirectory(out DirectoryInfo dirInfo) {
			// This can't be anything but a temporary location. We provided a device that has no directory information, all we do is provide whatever the last database received is.
			dirInfo = new FileInfo(GetLocalFile()).Directory;
			return true;
		}

		/// <summary>
		/// Pushes a database file from the local machine to the device.
		/// </summary>
		/// <param name="toSend"></param>
		/// <returns></returns>
		public bool PushToAnalyzer(FileInfo toSend) {
			// Sends to client 0 and reports true whenever SendFile returns without throwing.
			FileServer.SendFile(0, toSend.FullName, NetworkedDbLocator.ANALYZER_DATABASE_PATH);
			return true;
		}

		/// <summary>
		/// Disposes the Networked Downloader.
		/// </summary>
		public void Dispose() {
			//Close the broadcast server.
			UdpServer?.StopBroadcasting();

			//Close the file server.
			FileServer?.StopServer();
		}
	}
}
