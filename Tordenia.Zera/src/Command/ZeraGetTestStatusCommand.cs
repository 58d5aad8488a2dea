/*
 * Builds the AES request for energy-test status with an ACK reply and WaitTime zero. Passing
 * advanced true sets the body to "1"; otherwise this constructor does not assign Body.
 */
namespace Tordenia.Zera.Command
{
    public class ZeraGetTestStatusCommand : ZeraCommand
    {
        public bool Advanced { get; set; }
        public ZeraGetTestStatusCommand(bool advanced = false)
        {
            ID = ZeraCommandID.AES;
            WaitTime = 0;

            RequestType = ZeraRequestType.ACK;

            Advanced = advanced;
            if (advanced)
                Body = "1";
        }
    }
}
