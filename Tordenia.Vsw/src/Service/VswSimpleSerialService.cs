/*
 * Sends a command's framed bytes over the given serial port and baud rate, then parses the reply
 * into a NewCommandResponse.
 */
using Tordenia.Vsw.Command;

namespace Tordenia.Vsw.Service
{
  public  static class VswSimpleSerialService
  {
    public static NewCommandResponse SendCommandWithResponse(string com_port, int baud_rate, IVswCommand req)
    {
      return new NewCommandResponse(Tordenia.Comm.Serial.SimpleSerial.SendDataWithResponse(com_port, baud_rate,  req.CommandBytes));
    }
  }
}
