/*
 * Reads one block in the layout CompressedFileWriter produces: a 4-byte length prefix, then that
 * many gzip-compressed bytes. The data is decompressed into memory and returned whole or copied to
 * another stream.
 */
namespace Zaldefen.Common.IO
{
    using System;
    using System.IO;
    using System.IO.Compression;

    public class CompressedFileReader
    {
        private Stream BaseStream;

        public CompressedFileReader(Stream stream)
        {
            BaseStream = stream;
        }

        public byte[] Read()
        {
            var sizeBuffer = new byte[4];

            BaseStream.ReadAtLeast(sizeBuffer, sizeBuffer.Length, false);
            // BitConverter uses the machine's byte order, which matches the writer on the same
            // kind of machine; a prefix of 100 means the next 100 bytes are the gzip data.
            int size = BitConverter.ToInt32(sizeBuffer, 0);

            byte[] compressedBytes = new byte[size];
            BaseStream.ReadAtLeast(compressedBytes, size, false);

            using (var resultStream = new MemoryStream())
            using (var stream = new MemoryStream(compressedBytes))
            using (var gzipStream = new GZipStream(stream, CompressionMode.Decompress))
            {
                gzipStream.CopyTo(resultStream);
                return resultStream.ToArray();
            }
        }

        public void ReadToStream(Stream toReadTo)
        {
            using (var stream = new MemoryStream(Read()))
            {
                stream.CopyTo(toReadTo);
            }
        }
    }
}
