/*
 * Compresses a byte array or a stream with gzip in memory and appends it to the base stream as a
 * 4-byte length followed by the compressed bytes, the layout CompressedFileReader reads back.
 */
namespace Zaldefen.Common.IO
{
    using System;
    using System.IO;
    using System.IO.Compression;

    public class CompressedFileWriter
    {
        private Stream BaseStream;

        public CompressedFileWriter(Stream stream)
        {
            BaseStream = stream;
        }

        public void Write(byte[] toWrite)
        {
            using (var stream = new MemoryStream(toWrite))
            {
                Write(stream);
            }
        }

        public void Write(Stream toCopyFrom)
        {
            using (var resultStream = new MemoryStream())
            {
                using (var gzipStream = new GZipStream(resultStream, CompressionMode.Compress))
                {
                    toCopyFrom.CopyTo(gzipStream);
                }
                // The gzip stream has been disposed by this point, so its final data is already in
                // resultStream when ToArray copies it.
                var compressedBytes = resultStream.ToArray();
                var sizeBuffer = BitConverter.GetBytes(compressedBytes.Length);

                // For 100 compressed bytes this adds 104 bytes to the base stream: the 4-byte
                // length, then the data.
                BaseStream.Write(sizeBuffer, 0, sizeBuffer.Length);
                BaseStream.Write(compressedBytes, 0, compressedBytes.Length);
            }
        }
    }
}
