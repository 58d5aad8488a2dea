/*
 * Builds the SSM status-message request, which expects a CR reply type rather than ACK.
 */
namespace Tordenia.Zera.Command
{
    public class ZeraGetErrorCommand : ZeraCommand
    {
        public ZeraGetErrorCommand()
        {
            ID = ZeraCommandID.SSM;
            RequestType = ZeraRequestType.CR;
        }
    }
}
