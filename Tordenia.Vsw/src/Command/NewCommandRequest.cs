/*
 * Assembles outgoing device frames in this order: header 0xA5, length, command code, payload, an
 * 8-bit Dallas/Maxim CRC over length, command and payload, then footer 0x5A. A request can be
 * built from a command and payload, by object initializer, or from a hex string whose first byte
 * is the command.
 */
using Tordenia.CRC16;
using Tordenia.Vsw.Configuration;

namespace Tordenia.Vsw.Command
{
  public enum Commands : byte
  {
    Set_Serial_Number = 0x8B,
    Set_Port = 0x8C,
    Set_Status = 0x8D,
    Set_Port_All = 0x8E,
    Get_Serial_Number = 0xC1,
    Get_Vesrsion_Number = 0xC2,
    Get_Port = 0xC3,
    Get_Status = 0xC4,
    Get_Port_all = 0xC5
  }


  public class NewCommandRequest : IVswCommand
  {

    public byte Header { get => 0xA5; }
    public byte Footer { get => 0x5A; }
    public byte CRC { get => CrcCalculator.Calculate8BitCRC(Body, CrcCalculator.Crc8BitType.DallasMaxim, 0); }
    public Commands Command { get; set; } = Commands.Set_Port;
    public List<byte> Data { get; set; }
    /// <summary>
    /// Counts the length and command bytes plus the payload, which matches the bytes the CRC
    /// covers: three payload bytes give 5.
    /// </summary>
    public byte Length { get => (byte)(Data.Count() + 2); }
    public string DataString { get => BitConverter.ToString(Data.ToArray()); }
    public List<byte> CommandBytes
    {
      get
      {
        // Set_Port with payload 00 FF 04 gives A5 05 8C 00 FF 04, then the CRC, then 5A.
        var output = new List<byte>() { Header, this.Length, (byte)this.Command };
        output.AddRange(this.Data);
        output.Add(this.CRC);
        output.Add(this.Footer);
        return output;
      }
    }

    private List<byte> Body
    {
      get
      {
        var output = new List<byte>() { this.Length, (byte)this.Command };
        output.AddRange(this.Data);
        return output;
      }
    }

    public NewCommandRequest() { }
    public NewCommandRequest(Commands command, IEnumerable<byte> data)
    {
      this.Command = command;
      this.Data = data.ToList();
    }
    public NewCommandRequest(string command)
    {
      // Null or empty input leaves Command at Set_Port and Data null.
      if (string.IsNullOrEmpty(command)) { return; }
      var data = StringToHexByteConverter.ConvertStringToBytes(command, 16).ToList();
      this.Command = (Commands)data[0];
      this.Data = data.Skip(1).ToList();
    }
    public override string ToString()
    {
      return BitConverter.ToString(this.CommandBytes.ToArray());
    }
  }
}
