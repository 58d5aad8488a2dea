/*
 * Computes a 16-bit CRC with the reflected polynomial 0x8408 and a zero start value, for COM
 * clients that pass boxed values by reference. The constructor fills a static 256-entry lookup
 * table once, and the table-driven ComputeChecksumFromByteArray reads it. CalculateKermitCRC runs
 * the same algorithm bit by bit without the table. The public entry points turn strings, object
 * arrays or numbers into bytes and then call one of these two paths.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace MyCOMLibrary
{
    /// <summary>
    /// AutoDual makes COM generate a class interface with this class's public methods and fields,
    /// so late-bound and early-bound clients can both call them.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class Crc16
	{
		/// <summary>
		/// Only the constructor reads this, and only while it builds the table, so changing it
		/// later does not change the results.
		/// </summary>
		public ushort polynomial = 0x8408;
		/// <summary>
		/// Shared by every instance and filled only by the first constructor call that finds it
		/// null.
		/// </summary>
		public static ushort[] table;

		/// <summary>
		/// Each element of the boxed array must unbox as ushort. Each element adds two bytes in
		/// machine byte order, so on little-endian hosts 0x1234 feeds 0x34 and then 0x12.
		/// </summary>
		public object ComputeChecksum(ref Object bytes)
		{
			ConvertToArray(bytes);
			Object[] arr = (Object[])bytes;
			ushort firstVal = (ushort)arr[0];
			var stringRep = "NUMBERS: ";
			foreach(var currVal in arr)
			{
				stringRep += $" {(ushort)currVal}, ";
            }
			return ComputeChecksumFromByteArray(arr.SelectMany(v => BitConverter.GetBytes((ushort)v)).ToArray());
		}

		public object ComputeChecksumFromString(ref Object toCheck)
		{
			string data = (string)toCheck;

			// Encoding.ASCII replaces each character outside 0 to 127 with '?' before hashing.
			byte[] buffer = Encoding.ASCII.GetBytes(data);

			return ComputeChecksumFromByteArray(buffer);
		}

		/// <summary>
		/// For each byte, XOR it into the low bits and shift right eight times. After each shift
		/// where the dropped bit was 1, XOR in the polynomial.
		/// </summary>
		private static UInt16 CalculateKermitCRC(byte[] data)
		{
			UInt16 crc = 0x0000;

			foreach (byte datum in data)
			{
				crc ^= datum;

				for (int i = 0; i < 8; i++)
				{
					if (((crc) & 1) == 1)
					{
						crc = (UInt16)(((crc) >> 1) ^ 0x8408);
					}
					else
					{
						crc >>= 1;
					}
				}    
			}
			return crc;
		}


		public object ComputeChecksumFromInt16(ref ushort toCheck)
		{
			return CalculateKermitCRC(new byte[] {(byte)toCheck});
		}

		public object ComputeCheckSumFromInt16Array(ref object toCheck)
		{
			object[] arr = (object[])toCheck;
			List<byte> toReturn = new List<byte>();
			// Each element must unbox as short, and only its low byte goes into the CRC.
			foreach (short val in arr)
			{
				toReturn.Add((byte)val);
			}

			return CalculateKermitCRC(toReturn.ToArray());
		}

		public UInt16 ComputeChecksumFromByteArray(byte[] bytes)
		{
			ushort crc = 0;

			// An empty array skips the loop and returns 0.
			for (int dataByte = 0; dataByte < bytes.Length; dataByte++)
			{
				// The low byte of crc XOR the input byte indexes the table. The table entry stands
				// for shifting those eight bits out at once.
				var lut = (byte)(crc ^ bytes[dataByte]);
				crc = (ushort)((crc >> 8) ^ table[lut]);
			}

			return crc;
		}

		private byte[] ConvertToArray(Object toTake)
		{
			using (MemoryStream memStream = new MemoryStream())
			{
				if (toTake != null)
				{
					// The serializer is built for the runtime type, and a null input yields an
					// empty array.
					var serializer = new DataContractSerializer(toTake.GetType());
					serializer.WriteObject(memStream, toTake);
				}
				return memStream.ToArray();
			}
		}
        public int ReturnThree()
        {
            return 3;
        }
        public Crc16()
		{
			if (table == null)
			{
                table = new ushort[256];
                ushort value;
                ushort temp;
                // Each entry i is the result of eight bitwise CRC steps from a zero register, with
                // i's bits fed in low bit first.
                for (UInt16 i = 0; i < (ushort)table.Length; ++i)
                {
                    value = 0;
                    temp = i;
                    for (byte j = 0; j < 8; ++j)
                    {
                        if (((value ^ temp) & 0x01) != 0)
                        {
                            value = (UInt16)((value >> 1) ^ polynomial);
                        }
                        else
                        {
                            value >>= 1;
                        }
                        temp >>= 1;
                    }
                    table[i] = value;
                }
            }
		}
	}
}
