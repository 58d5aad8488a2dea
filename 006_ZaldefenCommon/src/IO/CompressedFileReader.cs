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

        private void ReadFully(byte[] buffer, int count)
        {
            int offset = 0;
            while (offset < count)
            {
                int read = BaseStream.Read(buffer, offset, count - offset);
                if (read == 0)
                    break;
                offset += read;
            }
        }

        public byte[] Read()
        {
            var sizeBuffer = new byte[4];

            ReadFully(sizeBuffer, sizeBuffer.Length);
            int size = BitConverter.ToInt32(sizeBuffer, 0);

            byte[] compressedBytes = new byte[size];
            ReadFully(compressedBytes, size);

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
