/*
 * Parses a device reply into status flags, payload and messages in a single constructor pass. A
 * reply shorter than five bytes only sets HasError. Otherwise the status byte is decoded when the
 * echoed command at index 3 is Get_Status. Index 2 is then read: an ACK collects the payload and a
 * success message, a NAK looks up an error text, and any other value only sets HasError.
 */
using Tordenia.Vsw.Configuration;
using System.Collections;

namespace Tordenia.Vsw.Command
{
  /// <summary>
  /// These values match the bits tested in the constructor. Inactive means the whole byte is zero;
  /// the others are single bits that can combine.
  /// </summary>
  public enum MeterStatus : byte
  {
    Inactive = 0x00,
    Active = 0x01,
    InSocket = 0x02,
    Abort = 0x10,
    RELPB_Error = 0x20,
    CAMSW_Error = 0x40,
    Error = 0x80,
  }
  public class NewCommandResponse
  {
    public const byte ACK = 0x06;
    public const byte NAK = 0x15;
    public const int ACK_NAK_INDEX = 2;
    public const int ACK_CMD_INDEX = 3;
    public const int DATA_START_INDEX = 4;
    public const int NAK_ERR_INDEX = 4;
    public const int NAK_CMD_INDEX = 3;

    public const int STATUS_GET_STATUS_INDEX = 0x04;

    public const int MAX_SET_COMMAND_VALUE = 0x8D;
    public const byte FOOTER = 0x5A;

    // NAK Numbers
    private static readonly Dictionary<byte, string> NAK_ERROR_MSGS = new Dictionary<byte, string>()
    {
        { 0x01, "Improper data received (SERIAL_END not received)" },
        { 0x02, "Improper received packet length (too short or exceeds buffer size)" },
        { 0x04, "Low level serial error (framing or overrun)" },
        { 0x08, "Timeout during serial receive" },
        { 0x10, "CRC error on receive" },
        { 0x20, "Unknown command" },
        { 0x40, "Improper data length for passed command (e.g. missing operand)" },
        { 0xDB, "What in Tarnation is this?" }
    };

    public bool HasError { get; internal set; }
    public string ErrorMessage { get; internal set; }
    public string ResponseCodeMessage { get; set; }
    public bool INACTIVE { get; set; }
    public bool ACTIVE { get; set; }
    public bool INSOCKET { get; set; }
    public bool ABORT { get; set; }
    public bool RELPB_ERROR { get; set; }
    public bool CAMSW_ERROR { get; set; }
    public bool ERROR { get; set; }
    public string DataString { get => BitConverter.ToString(this.Data.ToArray()); }
    public List<byte> RawBytes { get; internal set; }
    public List<byte> Data { get; internal set; } = new List<byte>();

    public NewCommandResponse(IEnumerable<byte> response)
    {

      // Store raw bytes
      this.RawBytes = response.ToList();

      var buffer = response.ToList();
      // Shorter replies return before anything except RawBytes is set, so Data stays empty and the
      // flags stay false.
      if (buffer.Count < 5)
      {
        this.HasError = true;
        return;
      }

      // Check for data reply to an Get Status command
      if (buffer[ACK_CMD_INDEX] == (byte)Commands.Get_Status)
      {
        // Example: status 0x03 sets ACTIVE and INSOCKET, 0x00 sets only INACTIVE, and 0x81 sets
        // ACTIVE and ERROR.
        byte status = buffer[STATUS_GET_STATUS_INDEX];
        this.INACTIVE = status == (byte)MeterStatus.Inactive;
        this.ACTIVE = (status & (1 << 0)) != 0;
        this.INSOCKET = (status & (1 << 1)) != 0;
        this.ABORT = (status & (1 << 4)) != 0;
        this.RELPB_ERROR = (status & (1 << 5)) != 0;
        this.CAMSW_ERROR = (status & (1 << 6)) != 0;
        this.ERROR = (status & (1 << 7)) != 0; // assuming error is the 8th bit
      }

      // Handle ACK or NAK based on buffer[2]
      if (buffer[ACK_NAK_INDEX] == ACK)
      {
        this.HasError = false;
        var cmd = (Commands)buffer[ACK_CMD_INDEX];
        var cmdString = cmd.ToString();
        // Gather Data
        var index = DATA_START_INDEX;
        var buf = buffer[DATA_START_INDEX];
        var dataList = new List<byte>();
        // The payload is every byte from index 4 up to, but not including, the last 0x5A. For [A5,
        // 04, 06, C4, 03, 17, 5A], Data becomes 03-17. With no 0x5A, end is -1 and Data stays
        // empty.
        var end = buffer.LastIndexOf(FOOTER);
        while (index < end)
        {
          dataList.Add(buf);
          index++;
          buf = buffer[index];
        }
        Data.AddRange(dataList);
        // Codes above 0x8D, which covers Set_Port_All and every Get command, take the first
        // message form; the other Set commands take the "With Data" form. Both forms append the
        // raw reply in hex.
        if ((byte)cmd > MAX_SET_COMMAND_VALUE)
        {
          ResponseCodeMessage = $"Successful [{cmdString}] Command... \n {ToString()}";
        }
        else
        {
          ResponseCodeMessage = $"Successful [{cmdString}] Commannd With Data: {ToString()}";
        }
      }
      else if (buffer[ACK_NAK_INDEX] == NAK)
      {
        this.HasError = true;
        var cmd = (Commands)buffer[ACK_CMD_INDEX];
        var cmdString = cmd.ToString();
        string errMsg = "Unknown Error...";
        // The error code sits at index 4. Codes missing from the table fall back to the generic
        // text.
        if (NAK_ERROR_MSGS.ContainsKey(buffer[NAK_ERR_INDEX]))
        {
          errMsg = NAK_ERROR_MSGS[buffer[NAK_ERR_INDEX]];
        }
        this.ErrorMessage = errMsg;
        ResponseCodeMessage = $"Failed [{cmdString}] Command: {errMsg}";
      }
      else
      {
        // Here HasError is set, but ErrorMessage and ResponseCodeMessage stay unset.
        this.HasError = true;
      }
    }







    public override string ToString()
    {
      return BitConverter.ToString(this.RawBytes.ToArray());
    }



  }
}
