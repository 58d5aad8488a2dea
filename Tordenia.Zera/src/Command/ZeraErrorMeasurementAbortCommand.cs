/*
 * Builds the AEE request that aborts an energy measurement, expecting an ACK reply, with WaitTime
 * zero.
 */
namespace Tordenia.Zera.Command
{
    public class ZeraErrorMeasurementAbortCommand : ZeraCommand
    {
        public ZeraErrorMeasurementAbortCommand()
        {
            ID = ZeraCommandID.AEE;
            RequestType = ZeraRequestType.ACK;
            WaitTime = 0;
        }
    }
}
