using System;
using System.Threading;
using Tordenia.Comm;
using Tordenia.Zera.Command;

namespace Tordenia.Zera
{
    /// <summary>
    /// Sends one command at a time and collects text until the command's end string shows up.
    /// </summary>
    public class ZeraCommHandler
    {
        public const double MAX_WAIT_TIME_SECONDS = 10;

        /// <summary>
        /// The default time to wait between commands.
        /// </summary>
        public int DefaultWaitTimeMS { get; set; } = 1000;


        public CancellationToken Token { get; set;}

        private ICommunicationInterface CommInterface { get; set; }

        public ZeraCommHandler(ICommunicationInterface comm)
        {
            this.CommInterface = comm;
        }

        public ZeraResponse SendCommand(ZeraCommand command, int waitTimeMS)
        {
            // Reads and discards any leftover input first, so stale bytes are not taken as part of
            // this reply.
            this.CommInterface.ReadData();
            ZeraResponse toRet = ZeraResponseFactory.CreateResponse(command);

            CommInterface.SendData(command.CommandString);

            DateTime abortTime = DateTime.Now + TimeSpan.FromSeconds(MAX_WAIT_TIME_SECONDS);

            //Attempt to read until the response end string is
            //found from the response. Compare the DateTime.Now to
            //see if it's longer than MAX_WAIT_TIME, and if it has
            //the cancel been requested - return null if one of those occurs.
            string responseString = "";
            // Returns null after 10 s or on cancellation. The check runs only after each ReadData
            // call, so a read that blocks delays the timeout.
            while(!responseString.Contains(command.ResponseEndString))
            {
                responseString += CommInterface.ReadData();

                if (DateTime.Now >= abortTime || Token.IsCancellationRequested == true) 
                    return null;
            }

            // Waits after every successful reply before parsing, which paces the commands that
            // follow.
            Thread.Sleep(waitTimeMS);

            toRet.ParseResponse(responseString);
            return toRet;
        }

        public ZeraResponse SendCommand(ZeraCommand command)
        {
            return SendCommand(command, command.WaitTime);
        }

        public bool SendCommandAndVerify(ZeraCommand command, int waitTimeMs, out ZeraResponse resp)
        {
            resp = SendCommand(command, waitTimeMs);

            //no response to verify against
            if (resp == null) return false;

            return resp.ValidResponse;
        }

        public bool SendCommandAndVerify(ZeraCommand command, out ZeraResponse resp)
        {
            return SendCommandAndVerify(command, command.WaitTime, out resp);
        }
    }
}
