/*
 * Turns a wildcard filter into a SQL LIKE pattern that matches anywhere in a value.
 */
namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Filters {
	static class FilterUtils {
		/// <summary>
		/// Changes a Glob-like filter to a SQL 'like' filter
		/// </summary>
		/// <param name="glob">The string filter with * and ? wildcards</param>
		/// <returns></returns>
		public static string TranslateGlobToSql(string glob) {
			// Escaping % and _ before * and ? become % and _ keeps the new wildcards unescaped;
			// for example, a*b_c? becomes %a%b[_]c_%.
			glob = glob.Trim();

			// escape any % literal characters
			glob = glob.Replace("%", "[%]");

			// translate * to %
			glob = glob.Replace('*', '%');

			// translate _ to [_]
			glob = glob.Replace("_", "[_]");

			// translate ? to _
			glob = glob.Replace('?', '_');

			// surround
			return "%" + glob + "%";
		}
	}
}
