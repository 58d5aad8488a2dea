/*
 * Rounds a double to a set number of decimals, taking exact halves away from zero, so 0.5 at zero
 * places gives 1 and -0.5 gives -1.
 */
using System;

namespace ObveDex.Extensions
{
    public static class DoubleExtensions
    {
        public static double MeasurementRound(this double toRound, int decimalPlaces)
        {
            return System.Math.Round(toRound, decimalPlaces, MidpointRounding.AwayFromZero);
        }
    }
}
