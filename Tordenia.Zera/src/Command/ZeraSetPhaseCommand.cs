/*
 * Builds SUP for voltage or SIP for current, packing amplitude and angle for three phases into one
 * fixed-width body.
 */
namespace Tordenia.Zera.Command
{
    public class ZeraSetPhaseCommand : ZeraCommand
    {
        public enum PhaseType { Voltage, Current }
        public ZeraSetPhaseCommand(PhaseType pType, double va_amp, double va_phase, double vb_amp, double vb_phase, double vc_amp, double vc_phase)
        {
            var type = "";
            // The body prefix is AER for voltage and AAR for current.
            switch(pType)
            {
                case PhaseType.Voltage:
                    ID = ZeraCommandID.SUP;
                    type = "AER";
                    break;
                case PhaseType.Current:
                    ID = ZeraCommandID.SIP;
                    type = "AAR";
                    break;
            }

            WaitTime = 0;

            // Amplitudes use three integer and three decimal digits and angles three and two, with
            // S and T before the second and third phases; for example, voltage 230 at 0 degrees
            // begins AER230.000000.00S.
            Body = FormattableString.Invariant($"{type}{va_amp:000.000}{va_phase:000.00}S{vb_amp:000.000}{vb_phase:000.00}T{vc_amp:000.000}{vc_phase:000.00}");
        }
    }
}
