/*
 * Six phasors plus system-wide voltage and current values, with counts of how many voltage and
 * current phasors report themselves active.
 */
using Zaldefen.Common.Math;

namespace ObveDex.Model
{
    public class PhasorArray : ThreePhaseArray<Phasor>, IPhasorArray, IReadOnlyPhasorArray
    {
        public double VSys { get; set; }

        public double ISys { get; set; }

        /// <summary>
        /// Checks V1 to V3 only, so the result is between 0 and 3; ActiveIPhaseCount does the same
        /// for I1 to I3.
        /// </summary>
        public int ActiveVPhaseCount
        {
            get
            {
                int count = 0;
                if (V1.Active)
                    count++;
                if (V2.Active)
                    count++;
                if (V3.Active)
                    count++;
                return count;
            }
        }

        public int ActiveIPhaseCount
        {
            get
            {
                int count = 0;
                if (I1.Active)
                    count++;
                if (I2.Active)
                    count++;
                if (I3.Active)
                    count++;
                return count;
            }
        }

        /// <summary>
        /// Copies the phasors and system values in place through IPhasorArrayUtils.Copy.
        /// </summary>
        public virtual IPhasorArray Copy(IReadOnlyPhasorArray other) => IPhasorArrayUtils.Copy(this, other);

        public PhasorArray() { }
    }
}
