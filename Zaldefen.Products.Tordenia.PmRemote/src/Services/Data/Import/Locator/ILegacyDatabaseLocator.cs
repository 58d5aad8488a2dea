/*
 * What a way of reaching the analyzer's legacy database offers (network, ActiveSync, removable
 * drive): find its data directory and database file, and push a database file back to it.
 */
using System;
using System.IO;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Import.Locator {
	public interface ILegacyDatabaseLocator : IDisposable {
		bool LocateDatabase(out FileInfo fileInfo);
		bool LocateDatabaseDirectory(out DirectoryInfo dirInfo);
		bool PushToAnalyzer(FileInfo toSend);
	}
}
