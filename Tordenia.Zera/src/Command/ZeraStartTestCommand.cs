/*
 * Builds the AEB command that starts the energy test; the body is the enum's integer, 0 for Single
 * or 1 for Continuous.
 */
namespace Tordenia.Zera.Command
{
    public class ZeraStartTestCommand : ZeraCommand
    {
        public enum TestType { Single, Continuous }
        public ZeraStartTestCommand(TestType type)
        {
            ID = ZeraCommandID.AEB;
            RequestType = ZeraRequestType.ACK;

            Body = $"{(int)type}";
        }
    }
}
