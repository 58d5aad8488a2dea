/*
 * Computes a CRC32 one byte at a time in two 4-bit table steps, with overloads for arrays, slices
 * and streams that can continue from an earlier partial result.
 */
using System.IO;

namespace Zaldefen.Common.Util
{
	/// <summary>
	/// CRC32 checksum computed a nibble at a time.
	/// </summary>
	public class Crc32
	{
		public const uint CRC_INIT = 0xFFFFFFFF;

		private static readonly uint[] crc_table = {
0x00000000, 0x1DB71064, 0x3B6E20C8, 0x26D930AC,
0x76DC4190, 0x6B6B51F4, 0x4DB26158, 0x5005713C,
0xEDB88320, 0xF00F9344, 0xD6D6A3E8, 0xCB61B38C,
0x9B64C2B0, 0x86D3D2D4, 0xA00AE278, 0xBDBDF21C};

		const int DEFAULT_BUFFER_SIZE = 4096;

		public static uint ComputeCrc32( uint part, byte[] data, int offset, int length )
		{
			for ( int i = 0; i < length; i++ )
			{
				// Each byte is folded into the low bits, then each of two lookups shifts out one
				// nibble, which is why a 16-entry table is enough.
				part ^= data[ offset + i ];
				part = ( part >> 4) ^ crc_table[ part & 0x0f ];
				part = ( part >> 4) ^ crc_table[ part & 0x0f ];
			}
			// No final inversion is applied, so the returned value can be passed back as part to
			// continue over more data.
			return ( part );
		}

		public static uint ComputeCrc32( byte[] data, int offset, int length )
		{
			return ComputeCrc32( CRC_INIT , data, offset, length );
		}

		public static uint ComputeCrc32( byte[] data )
		{
			return ComputeCrc32( CRC_INIT , data, 0, data.Length );
		}

		public static uint ComputeCrc32( uint part, byte[] data )
		{
			return ComputeCrc32( part, data, 0, data.Length );
		}

		public static uint ComputeCrc32( Stream stream )
		{
			return ComputeCrc32( CRC_INIT, stream );
		}

		public static uint ComputeCrc32( uint part, Stream stream )
		{
			byte[] buff = new byte[DEFAULT_BUFFER_SIZE];
			int read;
			do
			{
				// Loops until Read returns 0; that last pass adds nothing because its length is 0.
				read = stream.Read( buff );
				part = ComputeCrc32( part, buff, 0, read );
			} while ( read > 0 );
			return part;
		}
	}
}
