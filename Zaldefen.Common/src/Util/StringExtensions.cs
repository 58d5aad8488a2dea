using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Zaldefen.Common.Util
{
    public static class StringExtensions
    {

        public static int Count(this string str, char srch)
        {
            return str.Count(x => x == srch);
        }

        /// <summary>
        /// Trims a string to the specified length, usefule for logging operations
        /// </summary>
        /// <param name="str"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static string Limit(this string str, int count)
        {
            // If count is negative, Substring throws ArgumentOutOfRangeException.
            if (str.Length <= count)
            {
                return str;
            }
            else
            {
                return str.Substring(0, count);
            }
        }

        /// <summary>
        /// Pads or truncates a strings length, will pad with white space
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string FixLength(this string str, int totalWidth)
        {
            return str.FixLength(totalWidth, ' ');
        }

        /// <summary>
        /// Pads or truncates a strings length, will pad with the specified character
        /// </summary>
        public static string FixLength(this string str, int totalWidth, char padChar)
        {
            // The string is truncated from the right. For example, "abcdef" with width 4 gives
            // "abcd", and "ab" with width 4 gives "ab  ".
            if (str.Length > totalWidth)
            {
                return str.Substring(0, totalWidth);
            }
            else if (str.Length < totalWidth)
            {
                return str.PadRight(totalWidth, padChar);
            }
            else
            {
                return str;
            }
        }

        /// <summary>
        /// Pads or truncates a strings length, will pad with white space but to the left
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string FixLengthRight(this string str, int totalWidth)
        {
            return str.FixLengthRight(totalWidth, ' ');
        }

        /// <summary>
        /// Pads or truncates a strings length, will pad with the specifed to the left
        /// </summary>
        public static string FixLengthRight(this string str, int totalWidth, char padChar)
        {
            // Truncation still keeps the left part, and only padding goes on the left. For
            // example, "ab" with width 4 gives "  ab".
            if (str.Length > totalWidth)
            {
                return str.Substring(0, totalWidth);
            }
            else if (str.Length < totalWidth)
            {
                return str.PadLeft(totalWidth, padChar);
            }
            else
            {
                return str;
            }
        }

        /// <summary>
        /// Flurry of overlaods to make string.format calls to look more british
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string FormatWith(this string format, object arg0)
        {
            return string.Format(format, arg0);
        }

        /// <summary>
        /// Flurry of overlaods to make string.format calls to look more british
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string FormatWith(this string format, object arg0, object arg1)
        {
            return string.Format(format, arg0, arg1);
        }

        /// <summary>
        /// Flurry of overlaods to make string.format calls to look more british
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string FormatWith(this string format, object arg0, object arg1, object arg2)
        {
            return string.Format(format, arg0, arg1, arg2);
        }

        /// <summary>
        /// Flurry of overlaods to make string.format calls to look more british
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string FormatWith(this string format, params object[] args)
        {
            return string.Format(format, args);
        }

        /// <summary>
        /// string . Split only handles one delimiter, this 
        /// version of split will line split on \n, \r, and \r\n.
        /// </summary>
        public static IEnumerable<string>? SplitToLines( this string input )
        {
            // Because this is an iterator, the null check only runs when enumeration starts, not
            // when the method is called.
            if ( input == null )
                yield break;

            using ( System.IO.StringReader reader = new System.IO.StringReader( input ) )
            {
                string? line;
                // ReadLine treats \r\n as a single break. A trailing newline does not produce an
                // empty final line.
                while ( ( line = reader.ReadLine() ) != null )
                {
                    yield return line;
                }
            }
        }
    }
}
