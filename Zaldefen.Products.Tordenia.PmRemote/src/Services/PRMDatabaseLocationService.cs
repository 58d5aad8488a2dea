/*
 * Static helpers for the database name and location.
 */
namespace Zaldefen.Products.Tordenia.PmRemote.Services
{
	public static class PRMDatabaseLocationService
	{
		public static string GetDatabaseName()
		{
			return "";
		}

		private static void LocateDatabase()
		{
		}
	}
}
