/*
 * Computes reflected CRC-8 values bit by bit. Calculate8BitCRC takes any byte sequence with a
 * chosen polynomial and start value. CalculateCrc8 handles the first len bytes with the Maxim
 * polynomial from zero, matching Calculate8BitCRC's defaults.
 */
using System.Collections.Generic;

namespace Tordenia.CRC16
{
	public class CrcCalculator
	{
		public enum Crc8BitType : byte
		{
			/// <summary>
			/// These two names share one value, so they are aliases for the same polynomial.
			/// </summary>
			Maxim = 0x8C,
			DallasMaxim = 0x8C
		}

		public enum Crc16BitType : ushort
		{
			Kermit = 0x1021
		}

		public static byte Calculate8BitCRC(IEnumerable<byte> data, Crc8BitType type = Crc8BitType.Maxim, byte initalValue = 0)
		{
			byte crc = initalValue;

			foreach (byte datum in data)
			{
				crc ^= datum;

				for (int i = 0; i < 8; i++)
				{
					if ((crc & 1) != 0)
					{
						crc = (byte)((crc >> 1) ^ (byte)type);
					}
					else
					{
						crc >>= 1;
					}
				}
			}
			return crc;
		}

		public static byte CalculateCrc8(byte[] buffer, int len)
		{
			byte crc = 0x00;

			// len must not exceed buffer.Length, or indexing throws IndexOutOfRangeException.
			for (int i = 0; i < len; i++)
			{
				byte extract = buffer[i];
				for (int j = 8; j != 0; j--)
				{
					// Before shifting, this tests the low bit of the register XOR the data bit,
					// which matches XORing the whole byte in first.
					byte sum = (byte)((crc ^ extract) & 0x01);
					crc >>= 1;
					crc &= 0xFF;
					extract >>= 1;
					extract &= 0xFF;
					if (sum != 0)
					{
						crc ^= (byte)Crc8BitType.Maxim;
					}
				}
			}
			
			return crc;
		}
	}
}
