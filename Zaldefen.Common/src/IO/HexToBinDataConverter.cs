/*
 * Converts hex record text, where records start with ':' and hold count, address, type, data and
 * checksum, into the binary image it describes. Convert scans the reader for record starts,
 * decodes each record's hex into bytes and checks its checksum. Data records are written at their
 * address relative to the first data address seen. Extended address records change the base added
 * to later 16-bit addresses. The run stops at an end-of-file record or at the end of the reader.
 */
namespace Zaldefen.Common.IO
{
    using System;
    using System.IO;

    public class HexToBinDataConverter
    {
        private class HexRecord
        {
            public ushort Address { get; init; }

            public RecordType Type { get; init; }

            public byte[] Data { get; init; }
        }

        private enum RecordType
        {
            Data = 0,
            EoF = 1,
            ExtendedSegmentAddress = 2,
            StartSegmentAddress = 3,
            ExtendedLinearAddress = 4,
            StartLinearAddress = 5
        }
        
        /// <summary>
        /// Byte offsets and sizes of the record fields after the ':'. The fixed part is count,
        /// address, type and checksum, 5 bytes, so the largest record, with 255 data bytes, is 260
        /// bytes.
        /// </summary>
        private const int REC_SIZE_OFFSET = 0;
        private const int REC_SIZE_SIZE = 1;
        private const int REC_ADDR_OFFSET = 1;
        private const int REC_ADDR_SIZE = 2;
        private const int REC_TYPE_OFFSET = 3;
        private const int REC_TYPE_SIZE = 1;
        private const int REC_DATA_OFFSET = 4;
        private const int REC_CSUM_SIZE = 1;
        private const int REC_FIXED_SIZE = REC_SIZE_SIZE + REC_ADDR_SIZE + REC_TYPE_SIZE + REC_CSUM_SIZE;
        private const int REC_MAX_SIZE = 255 + REC_FIXED_SIZE;

        public void Convert(TextReader iStream, Stream oStream)
        {
            // Holds hex digits, two characters per record byte, so record byte n sits at character
            // 2n.
            char[] hBuffer = new char[REC_MAX_SIZE * 2];

            void ReadHex(int offset, int size)
            {
                offset *= 2;
                size *= 2;
                int c = 0;
                while (c < size)
                {
                    // TextReader.Read can return fewer characters than asked for, so this loops
                    // until the field is filled; reaching the end inside a record throws.
                    int s = iStream.Read(hBuffer, offset + c, size - c);
                    if (s < 1)
                    {
                        throw new IOException("Premature EOF");
                    }
                    c += s;
                }
            }

            int rec = 0;
            // Output offsets are measured from the stream's position on entry; origin stays -1
            // until the first data record sets it.
            long oStart = oStream.CanSeek ? oStream.Position : 0;
            long baseAddr = 0;
            long origin = -1;
            long written = 0;
            while (true)
            {
                int tIN;
                char tC;
                byte size;
                byte[] record;
                tIN = iStream.Read();
                if(tIN == -1)
                {
                    return;
                }

                tC = (char)tIN;
                // Characters outside a record, such as line breaks, are skipped until the next
                // ':'.
                if (tC != ':')
                {
                    continue;
                }

                ReadHex(0, 1);
                size = System.Convert.FromHexString(hBuffer.AsSpan(0,2))[0];

                ReadHex(1, 2);
                ReadHex(3, 1);
                ReadHex(4, size + 1);
                // The whole record is decoded again from the buffer, count included: record[0] is
                // the count, record[1..2] the big-endian address, record[3] the type and record[4]
                // the first data byte.
                record = System.Convert.FromHexString(hBuffer.AsSpan(0, (size + REC_FIXED_SIZE) * 2));

                // All record bytes, checksum included, must add to 0 modulo 256; for
                // :0300300002337A1E the bytes 03+00+30+00+02+33+7A+1E sum to 0x100, which wraps to
                // 0.
                byte check = 0;
                foreach(var b in record)
                {
                    check += b;
                }

                if(check != 0x00)
                {
                    throw new IOException($"Invalid checksum on record {rec}");
                }

                switch (record[3])
                {
                    case 0x00:
                    {
                        long addr = baseAddr + ((record[1] << 8) | record[2]);
                        if (origin < 0)
                        {
                            origin = addr;
                        }
                        // On a seekable stream any address at or above origin is written by
                        // seeking there. On a forward-only stream an address below what was
                        // already written throws, and a gap is filled with zeros: with 8 bytes
                        // written and an offset of 16, 8 zero bytes go out first.
                        long offset = addr - origin;
                        if (offset < 0 || (!oStream.CanSeek && offset < written))
                        {
                            throw new IOException($"Record {rec} address out of order");
                        }
                        if (oStream.CanSeek)
                        {
                            oStream.Position = oStart + offset;
                        }
                        else if (offset > written)
                        {
                            oStream.Write(new byte[offset - written], 0, (int)(offset - written));
                        }
                        oStream.Write(record, 4, (int)size);
                        written = offset + size;
                        break;
                    }
                    case 0x01:
                    {
                        return;
                    }
                    case 0x02:
                    {
                        // Segment base is the 16-bit value times 16: 0x1200 gives 0x12000.
                        baseAddr = (long)((record[4] << 8) | record[5]) << 4;
                        break;
                    }
                    case 0x04:
                    {
                        // Linear base puts the 16-bit value in the upper half: 0x0800 gives
                        // 0x08000000.
                        baseAddr = (long)((record[4] << 8) | record[5]) << 16;
                        break;
                    }
                    case 0x03:
                    // Start address records carry no image data and are skipped.
                    case 0x05:
                    {
                        break;
                    }
                    default:
                        {
                            throw new IOException($"Unknown record type {record[3]}");                                
                        }
                }
                // rec counts records from 0 for the error messages.
                rec++;
            }
            
        }
    }
}
