/*
 * Wraps one base stream with two deflate streams, so Read returns data decompressed from it and
 * Write compresses data into it.
 */
namespace Zaldefen.Common.IO
{
    using System.IO;
    using System.IO.Compression;

    public class CompressionStreamWrapper : WrapperStream
    {
        public DeflateStream iStream { get; set; }

        public DeflateStream oStream { get; set; }

        public CompressionStreamWrapper(Stream baseStream)
            : base(baseStream)
        {
            this.iStream = new DeflateStream(baseStream, CompressionMode.Decompress);
            this.oStream = new DeflateStream(baseStream, CompressionMode.Compress);
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            return this.iStream.Read(buffer, offset, count);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            this.oStream.Write(buffer, offset, count);
        }

        /// <summary>
        /// Only the compressing stream is flushed, since the decompressing one never holds output.
        /// </summary>
        public override void Flush()
        {
            this.oStream.Flush();
        }
    }
}
