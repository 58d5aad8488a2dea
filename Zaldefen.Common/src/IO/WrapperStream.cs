/*
 * A stream that forwards every call to the stream it wraps (BaseStream). Subclasses override
 * the members they change and call base for the rest. Disposing closes BaseStream unless the
 * wrapper was made with leaveOpen. ReadByte/WriteByte stay Stream's own (they go through Read/Write),
 * so a subclass that frames Read/Write (LightWeightReliableStream) frames single bytes too.
 */
namespace Zaldefen.Common.IO;

public class WrapperStream : Stream
{
    private readonly bool leaveOpen;

    public Stream BaseStream { get; }

    public WrapperStream(Stream baseStream) : this(baseStream, false) { }

    public WrapperStream(Stream baseStream, bool leaveOpen)
    {
        BaseStream = baseStream ?? throw new ArgumentNullException(nameof(baseStream));
        this.leaveOpen = leaveOpen;
    }

    public override bool CanRead => BaseStream.CanRead;
    public override bool CanSeek => BaseStream.CanSeek;
    public override bool CanWrite => BaseStream.CanWrite;
    public override bool CanTimeout => BaseStream.CanTimeout;
    public override long Length => BaseStream.Length;

    public override long Position
    {
        get => BaseStream.Position;
        set => BaseStream.Position = value;
    }

    public override int ReadTimeout
    {
        get => BaseStream.ReadTimeout;
        set => BaseStream.ReadTimeout = value;
    }

    public override int WriteTimeout
    {
        get => BaseStream.WriteTimeout;
        set => BaseStream.WriteTimeout = value;
    }

    public override void Flush() => BaseStream.Flush();
    public override int Read(byte[] buffer, int offset, int count) => BaseStream.Read(buffer, offset, count);
    public override void Write(byte[] buffer, int offset, int count) => BaseStream.Write(buffer, offset, count);
    public override long Seek(long offset, SeekOrigin origin) => BaseStream.Seek(offset, origin);
    public override void SetLength(long value) => BaseStream.SetLength(value);

    protected override void Dispose(bool disposing)
    {
        if (disposing && !leaveOpen)
            BaseStream.Dispose();
        base.Dispose(disposing);
    }
}
