/*
 * Builds the AEP test-setup command. It turns kt into counts per kWh and scales that by powers of
 * ten until it is near 100000. The body then carries the mantissa, a coded exponent, the impulse
 * count and impExp.
 */
namespace Tordenia.Zera.Command
{
    public class ZeraTestSetupCommand : ZeraCommand
    {
        public ZeraTestSetupCommand(double kt, int impulseCount, int ktExp = 5, int impExp = 0)
        {
            // Example: kt 1.8 gives 555.5556 after rounding; three steps up give about 555555.6
            // with exponent -3 and code 02, so the body begins 555555;02.
            var ctPerkWh = 1000 / kt;
            int expValue;
            var fixedNumCt = GetZeraFormatNumber(ctPerkWh, out expValue);

            ID = ZeraCommandID.AEP;

            // The mantissa is truncated to an integer, and the exponent code is padded to two
            // digits.
            Body = $"{((int)fixedNumCt).ToString()};{expValue.ToString("00")};{impulseCount.ToString()};{impExp.ToString()}";

            RequestType = ZeraRequestType.ACK;
            WaitTime = 0;
        }

        double GetZeraFormatNumber(double impPerkWh, out int ktExp)
        {
            var expVal = 1;
            var numberExp = 0;

            var roundedNumber = Math.Round(impPerkWh, 4);
            var workingNumber = roundedNumber;
            // Values under 100000 are multiplied up until they reach at least 100000, and the
            // exponent is recorded as negative.
            if (workingNumber < 100000)
            {
                expVal = -1;
                while (workingNumber < 100000)
                {
                    numberExp = numberExp + 1;
                    workingNumber = roundedNumber * Math.Pow(10, numberExp);
                }
            }
            else if (workingNumber > 100000)
            {
                // Values over 100000 are divided down until they are at most 100000; exactly
                // 100000 keeps exponent 0.
                while (workingNumber > 100000)
                {
                    numberExp = numberExp + 1;
                    workingNumber = roundedNumber / (Math.Pow(10, numberExp));
                }
            }
            numberExp = numberExp * expVal;

            var moduloBase = 5;
            // The code is the exponent plus 5, mapping -5 through 5 to 0 through 10; any other
            // exponent keeps the default 5.
            switch (numberExp)
            {
                case -5: moduloBase = 0; break;
                case -4: moduloBase = 1; break;
                case -3: moduloBase = 2; break;
                case -2: moduloBase = 3; break;
                case -1: moduloBase = 4; break;
                case 0: moduloBase = 5; break;
                case 1: moduloBase = 6; break;

                case 2: moduloBase = 7; break;
                case 3: moduloBase = 8; break;
                case 4: moduloBase = 9; break;
                case 5: moduloBase = 10; break;
            }
            ktExp = moduloBase;


            return workingNumber;
        }
    }
}
