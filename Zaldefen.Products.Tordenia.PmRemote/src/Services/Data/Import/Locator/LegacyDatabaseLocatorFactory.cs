/*
 * Chooses the analyzer connection from settings and device availability, in a fixed priority. It
 * uses the network locator when data sync is enabled, ActiveSync when its service reports it can
 * be used, and removable storage otherwise. The network choice is made by the setting alone, so
 * selecting it blocks until an analyzer connects and throws on timeout, with no fallback to the
 * other locators.
 */
using System.Net.Sockets;
using ObveDex.Data.Services;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Import.Locator {
	/// <summary>
	/// Factory class that returns an ILegacyDatabaseLocator implementation to deal with the legacy data set. Due to the nature of the platform that this is being run on (Windows CE)
	/// we need to accomidate for the different API that they use to retrieve serviceable meta-data and raw test data:
	/// For Windows Mobile (7.8, Embedded) - RAPI 
	/// For Windows (Desktop) - USB File-System over IP
	/// and for the New Inspector HD - PSF (Pseudo File Server)
	/// </summary>
	public static class LegacyDatabaseLocatorFactory {

		public const int TCP_DEFAULT_PORT = 8080;
		public const int UDP_DEFAULT_PORT = 8081;
		/// <summary>
		/// Gets an implementation of ILegacyDatabqseLocator based on the back end interface that the inspector is requesting.
		/// </summary>
		public static ILegacyDatabaseLocator GetLegacyDatabaseLocator() {

			if (Settings.Default.DataSync_Enabled) {
				return new NetworkedDbLocator();
			} else if (ActiveSyncPowermasterService.CanUse) {
				return new ActiveSyncDbLocator();
			} else {
				return new MassStorageDeviceDbLocator();
			}
		}
		
	}
}
