/*
 * Builds the text sent to the Zera device from an ID, a body and a closing carriage return, and
 * works out from RequestType the text that marks the end of the device's reply. Callers set ID,
 * Body and RequestType either directly or through subclass constructors that preset them.
 */
using System.Linq;

namespace Tordenia.Zera.Command
{
    public class ZeraCommand
    {
        #region WaitTime Constants
        /// <summary>
        /// Waiting Field between messages to assure proper interface communication
        /// </summary>
        protected const int DEFAULT_WAIT_TIME_MS = 0;

        protected const int SET_PHASE_WAIT_TIME_MS = 0;

        protected const int ENABLE_SOURCE_WAIT_TIME_MS = 0;

        protected const int DATA_READOUT_WAIT_TIME_MS = 0;

        protected const int GET_TEST_STATUS_WAIT_TIME_MS = 0;

        protected const int RESET_DRIVE_WAIT_TIME_MS = 0;

        protected const int ABORT_MEASUREMENT_WAIT_TIME_MS = 0;

        protected const int SETUP_TEST_WAIT_TIME = 0;
        #endregion

        protected const string END_CHAR = "\r"; //Signals end of command

        public enum ZeraRequestType
        {
            ACK,
            OK,
            SC3M,
            CR
        }
        public ZeraCommandID ID { get; set; }
        /// <summary>
        /// Example: ID APF with Body "60000" gives "APF60000\r"; a null Body adds nothing to the
        /// string.
        /// </summary>
        public string CommandString => $"{ID}{Body}{END_CHAR}";
        public virtual string Body { get; set; }
        public virtual int WaitTime { get; set; }
        public virtual string ResponseEndString
        {
            get
            {
                switch (RequestType)
                {
                    case ZeraRequestType.ACK:
                        return $"{ID}ACK";
                    case ZeraRequestType.OK:
                        string s = $"{ID}";
                        // Inserts "OK" after the first character of the ID name, so SRE gives
                        // "SOKRE".
                        return $"{s[0]}OK{new string(s.TakeLast(s.Length - 1).ToArray())}";
                    case ZeraRequestType.SC3M:
                        s = $"{ID}";
                        // Same as the OK form with Body appended, so S3CM with Body "4" gives
                        // "SOK3CM4".
                        return $"{s[0]}OK{new string(s.TakeLast(s.Length - 1).ToArray())}{Body}";
                    case ZeraRequestType.CR:
                        return END_CHAR;
                    default:
                        return string.Empty;
                }
            }
        }
        /// <summary>
        /// Commands that never set RequestType expect the OK form of the end marker.
        /// </summary>
        public virtual ZeraRequestType RequestType { get; set; } = ZeraRequestType.OK;
    }
}
