using System;

namespace Zaldefen.Common.Util
{
    /// <summary>
    /// provides some additional Random funcs for ints, bools and doubles
    /// </summary>
    public static class RandomUtils
    {
        public static bool NextBoolean(this Random rnj)
        {
            // Next(2) returns 0 or 1 with equal chance.
            return rnj.Next(2) == 0;
        }

        public static double NextDouble(this Random rnj, double maxValue)
        {
            return rnj.NextDouble() * maxValue;
        }

        /// <summary>
        /// Return a random double number between -1 and 1.
        /// </summary>
        /// <returns></returns>
        public static double PlusMinus(this Random rnj)
        {
            // NextDouble is in [0, 1), so the result lies in (-1, 1). The value 0 can come from
            // either sign.
            return rnj.NextBoolean() ? rnj.NextDouble() : -rnj.NextDouble();
        }

        /// <summary>
        /// Return a random double number between -absRange and absRange.
        /// </summary>
        /// <returns></returns>
        public static double PlusMinus(this Random rnj, double absRange)
        {
            return (rnj.PlusMinus()) * absRange;
        }
    }
}
