/*
 * Builds the SUI command, which switches each of the three voltage and three current outputs on or
 * off with one letter per output. ZeraResetDriveCommand reuses it to switch all six off.
 */
namespace Tordenia.Zera.Command
{
    public class ZeraPhaseEnableCommand : ZeraCommand
    {
        public ZeraPhaseEnableCommand( bool va_enabled, bool vb_enabled, bool vc_enabled, bool ia_enabled, bool ib_enabled, bool ic_enabled)
        {
            ID = ZeraCommandID.SUI;

            // The letters run Va, Vb, Vc, Ia, Ib, Ic and are followed by a fixed AAA; for example,
            // with only Va and Ia on, the body is EAAPAAAAA.
            Body = $"{Get_Voltage_OnOffString(va_enabled)}{Get_Voltage_OnOffString(vb_enabled)}{Get_Voltage_OnOffString(vc_enabled)}{Get_Current_OnOffString(ia_enabled)}{Get_Current_OnOffString(ib_enabled)}{Get_Current_OnOffString(ic_enabled)}AAA";
            WaitTime = 0;
        }

        private string Get_Voltage_OnOffString( bool enabled )
        {
            if (enabled)
                return "E";
            return "A";
        }
        private string Get_Current_OnOffString( bool enabled )
        {
            if (enabled)
                return "P";
            return "A";
        }
    }

    public class ZeraResetDriveCommand : ZeraPhaseEnableCommand
    {
        /// <summary>
        /// Passing false for all six outputs gives the body AAAAAAAAA.
        /// </summary>
        public ZeraResetDriveCommand() : base(false, false, false, false, false, false) 
        {
        }
    }
}
