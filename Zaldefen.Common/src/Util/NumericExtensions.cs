using System;
using System.Runtime.CompilerServices;

namespace Zaldefen.Common.Util
{
    /// <summary>
    /// Simple helpers to convert the basic numeric types into decimal string with the specifed decimal places.
    /// </summary>
    public static class NumericExtensions
	{
        // All are INLINED.
        /// <summary>
        /// Convert to string with the specified number of decimals
        /// </summary>
        /// <param name="d">value with decimals</param>
        /// <param name="places">number of decimal places to format in the string</param>
        /// <returns></returns>
        [MethodImpl( MethodImplOptions.AggressiveInlining )]
		public static string ToString( this byte d, int places ) => d.ToString( $"F{places}" );
		/// <summary>
		/// Convert to string with the specified number of decimals
		/// </summary>
		/// <param name="d">value with decimals</param>
		/// <param name="provider">a provider that can format the striing</param>
		/// <param name="places">number of decimal places to format in the string</param>
		/// <returns></returns>
		[MethodImpl( MethodImplOptions.AggressiveInlining )]
		public static string ToString( this byte d, IFormatProvider provider, int places ) => d.ToString( $"F{places}", provider );
		[MethodImpl( MethodImplOptions.AggressiveInlining )]
		public static string ToString( this sbyte d, int places ) => d.ToString( $"F{places}" );
		[MethodImpl( MethodImplOptions.AggressiveInlining )]
		public static string ToString( this sbyte d, IFormatProvider provider, int places ) => d.ToString( $"F{places}", provider );
		[MethodImpl( MethodImplOptions.AggressiveInlining )]
		public static string ToString( this short d, int places ) => d.ToString( $"F{places}" );
		[MethodImpl( MethodImplOptions.AggressiveInlining )]
		public static string ToString( this short d, IFormatProvider provider, int places ) => d.ToString( $"F{places}", provider );
		[MethodImpl( MethodImplOptions.AggressiveInlining )]
		public static string ToString( this ushort d, int places ) => d.ToString( $"F{places}" );
		[MethodImpl( MethodImplOptions.AggressiveInlining )]
		public static string ToString( this ushort d, IFormatProvider provider, int places ) => d.ToString( $"F{places}", provider );
		[MethodImpl( MethodImplOptions.AggressiveInlining )]
		public static string ToString( this int d, int places ) => d.ToString( $"F{places}" );
		[MethodImpl( MethodImplOptions.AggressiveInlining )]
		public static string ToString( this int d, IFormatProvider provider, int places ) => d.ToString( $"F{places}", provider );
		[MethodImpl( MethodImplOptions.AggressiveInlining )]
		public static string ToString( this uint d, int places ) => d.ToString( $"F{places}" );
		[MethodImpl( MethodImplOptions.AggressiveInlining )]
		public static string ToString( this uint d, IFormatProvider provider, int places ) => d.ToString( $"F{places}", provider );
		[MethodImpl( MethodImplOptions.AggressiveInlining )]
		public static string ToString( this long d, int places ) => d.ToString( $"F{places}" );
		[MethodImpl( MethodImplOptions.AggressiveInlining )]
		public static string ToString( this long d, IFormatProvider provider, int places ) => d.ToString( $"F{places}", provider );
		[MethodImpl( MethodImplOptions.AggressiveInlining )]
		public static string ToString( this ulong d, int places ) => d.ToString( $"F{places}" );
		[MethodImpl( MethodImplOptions.AggressiveInlining )]
		public static string ToString( this ulong d, IFormatProvider provider, int places ) => d.ToString( $"F{places}", provider );
		/// <summary>
		/// Rounds to the given number of places, so 1.005f.ToString(2) depends on the binary value
		/// stored. A negative places value produces an invalid format string, and a FormatException
		/// is thrown.
		/// </summary>
		[MethodImpl( MethodImplOptions.AggressiveInlining )]
		public static string ToString( this float d, int places ) => d.ToString( $"F{places}" );
		[MethodImpl( MethodImplOptions.AggressiveInlining )]
		public static string ToString( this float d, IFormatProvider provider, int places ) => d.ToString( $"F{places}", provider );
		[MethodImpl( MethodImplOptions.AggressiveInlining )]
		public static string ToString( this double d, int places ) => d.ToString( $"F{places}" );
		[MethodImpl( MethodImplOptions.AggressiveInlining )]
		public static string ToString( this double d, IFormatProvider provider, int places ) => d.ToString( $"F{places}", provider );
	}
}
