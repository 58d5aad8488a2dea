/*
 * Percentage and test-time helpers for meter checks.
 */
using System;

namespace ObveDex.Model
{
    internal static class MeterMath
    {
        public static double PercentError(double reported, double measured)
        {
            // Registration minus 100: reported 101 against measured 100 gives 1.
            return System.Math.Abs(PercentRegistration(reported, measured)) - 100.0;
        }
        public static double PercentRegistration(double reported, double measured)
        {
            // A zero measurement reports 0 % instead of dividing by zero.
            if (measured == 0)
                return 0.0;
            
            return (reported / measured) * 100;
        }

        public static double PercentRegistration(double reportedMeasurement, double measuredPulses, double kt)
        {
            return PercentRegistration(reportedMeasurement * kt, measuredPulses);
        }

        public static double TestTimeRemaining(int testSeconds, int testRevs, double elapsedTime, double pulsesMeasured)
        {
            double testTimeRemaning = 0.0;
            // A fixed test duration wins; otherwise the remaining pulses are timed at the rate so
            // far, so 30 s for 10 of 40 pulses leaves 90 s, and with neither the result is 0.
            if (testSeconds > 0)
            {
                testTimeRemaning = testSeconds - elapsedTime;
            }
            else if (pulsesMeasured > 0.0 && testRevs > 0)
            {
                testTimeRemaning = (elapsedTime / pulsesMeasured) * (testRevs - pulsesMeasured);
            }
            return testTimeRemaning;
        }
    }
}
