using Tordenia.Zera.Command;

namespace Tordenia.Zera
{
    public static class ZeraResponseFactory
    {
        /// <summary>
        /// AME gets the drive-data response type and SUI the phase-enable response, which checks
        /// for "SOKUI". Every other ID gets the base ZeraResponse.
        /// </summary>
        public static ZeraResponse CreateResponse(ZeraCommand command)
        {
            switch (command.ID)
            {
                case ZeraCommandID.AME:
                    {
                        return new ZeraGetDriveDataResponse();
                    }
                case ZeraCommandID.SUI:
                    {
                        return new ZeraPhaseEnableResponse();
                    }
                default:
                    {
                        return new ZeraResponse();
                    }

            }
        }
    }
}
