/*
 * Read-only stream that holds no data. Every read reports end of stream at once, while writing,
 * seeking and asking for length or position throw NotSupportedException.
 */
namespace Zaldefen.Common.IO
{
    using System;
    using System.IO;

    /// <summary>
    /// Reference for a Null Stream
    /// </summary>
    public sealed class EmptyStream : Stream
    {
        /// <summary>
        /// Reports readable because Read and ReadByte succeed with no data; CanSeek and CanWrite
        /// are false to match the members below that throw.
        /// </summary>
        public override bool CanRead => true;

        public override bool CanSeek => false;

        public override bool CanWrite => false;
        public override long Length => throw new NotSupportedException();

        public override long Position
        {
            get
            {
                throw new NotSupportedException();
            }

            set
            {
                throw new NotSupportedException();
            }
        }

        public override void Flush()
        {
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            // Returns 0 for any count, which readers treat as end of stream, and leaves the buffer
            // untouched.
            return 0;
        }

        public override int ReadByte()
        {
            return -1;
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }
    }
}
