/*
 * Holds six fault flags, one each for voltage and current on phases A, B and C, and reports them
 * through ILoadboxError. Error is true when any one flag is set, and the message lists the set
 * flags in the fixed order VA, VB, VC, IA, IB, IC.
 */
using ObveDex.Hardware;

namespace Tordenia.Zera
{
    public class ErrorData:ILoadboxError
    {
        public bool Error
        {
            get
            {
                return Phase_Error_VA || Phase_Error_IA || Phase_Error_VB || Phase_Error_IB || Phase_Error_VC || Phase_Error_IC;
            }
        }

        public bool Phase_Error_VA { get; set; }
        public bool Phase_Error_VB { get; set; }
        public bool Phase_Error_VC { get; set; }

        public bool Phase_Error_IA { get; set; }
        public bool Phase_Error_IB { get; set; }
        public bool Phase_Error_IC { get; set; }

        public string Error_String
        {
            get
            {
                // The prefix is returned even when no flag is set. With VA and IC set, the result
                // is "Phase Fault(s) on Phase(s):  VA IC", with two spaces after the colon.
                string to_ret = "Phase Fault(s) on Phase(s): ";
                if (Phase_Error_VA) to_ret += " VA";
                if (Phase_Error_VB) to_ret += " VB";
                if (Phase_Error_VC) to_ret += " VC";
                if (Phase_Error_IA) to_ret += " IA";
                if (Phase_Error_IB) to_ret += " IB";
                if (Phase_Error_IC) to_ret += " IC";

                return to_ret;
            }
        }

        public string GetLoadboxErrorString()
        {
            return Error_String;
        }
    }
}
