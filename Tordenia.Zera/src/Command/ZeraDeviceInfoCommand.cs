/*
 * Builds the AAW request, which asks the device for its information and expects an ACK reply.
 */
namespace Tordenia.Zera.Command
{
    public class ZeraDeviceInfoCommand : ZeraCommand
    {
        public ZeraDeviceInfoCommand()
        {
            ID = ZeraCommandID.AAW;
            RequestType = ZeraRequestType.ACK;
        }
    }
}
