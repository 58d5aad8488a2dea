/*
 * Builds the AME request for drive data, with an empty body, an ACK reply and WaitTime zero.
 */
namespace Tordenia.Zera.Command
{
    public class ZeraGetDriveDataCommand : ZeraCommand
    {
        public ZeraGetDriveDataCommand()
        {
            Body = "";
            ID = ZeraCommandID.AME;

            RequestType = ZeraRequestType.ACK;
            WaitTime = 0;
        }
    }
}
