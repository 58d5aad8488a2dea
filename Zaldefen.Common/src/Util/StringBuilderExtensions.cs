using System.Collections.Generic;
using System.Text;

namespace Zaldefen.Common.Util
{
    public static class StringBuilderExtensions
	{
		/// <summary>
		/// Appends an enumerable collection of strings to the sring builder with new lines introduced after each string.
		/// Think of it like <see cref="StringBuilder.AppendLine()"/> be can be used with an enumerable collection of strings
		/// </summary>
		/// <param name="sb"></param>
		/// <param name="lines"></param>
		/// <returns></returns>
		public static StringBuilder AppendLines( this System.Text.StringBuilder sb, IEnumerable<string> lines )
		{
			// A null entry appends only a newline.
			foreach ( string line in lines ) sb.AppendLine( line );
			return sb;

		}
	}
}
