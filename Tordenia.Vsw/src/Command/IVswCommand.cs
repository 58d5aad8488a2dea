/*
 * Contract for a framed device command, exposing its header, footer, checksum, command code,
 * payload, length and the assembled bytes to send.
 */
namespace Tordenia.Vsw.Command
{
  public interface IVswCommand
  {
    public byte Header { get; }
    public byte Footer { get; }
    public byte CRC { get; }
    public Commands Command { get; set; }
    public List<byte> Data { get; set; }
    public byte Length { get; }
    public List<byte> CommandBytes { get; }

  }
}
