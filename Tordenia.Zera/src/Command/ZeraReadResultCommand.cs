/*
 * Presets a command with ID ARC whose reply is taken to end at "ARCACK".
 */
namespace Tordenia.Zera.Command
{
    public class ZeraReadResultCommand : ZeraCommand
    {
        public ZeraReadResultCommand() : base()
        {
            ID = ZeraCommandID.ARC;
            RequestType = ZeraRequestType.ACK;
        }
    }
}
