using Tordenia.Zera.Command;

namespace Tordenia.Zera
{
    public static class ZeraResponseFactory
    {
        /// <summary>
        /// Only SUI gets the drive-data response type. AME and every other ID get the base
        /// ZeraResponse.
        /// </summary>
        public static ZeraResponse CreateResponse(ZeraCommand command)
        {
            switch (command.ID)
            {
                case ZeraCommandID.AME:
                    {
                        return new ZeraResponse();
                    }
                case ZeraCommandID.SUI:
                    {
                        return new ZeraGetDriveDataResponse();
                    }
                default:
                    {
                        return new ZeraResponse();
                    }

            }
        }
    }
}
