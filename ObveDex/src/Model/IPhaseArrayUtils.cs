/*
 * Copies and splits six-slot phase arrays holding voltages V1 to V3 and currents I1 to I3.
 */
namespace ObveDex.Model
{
    public static class IPhaseArrayUtils
    {
        /// <summary>
        /// Overwrites all six slots in place and returns the same array, typed as the caller's own
        /// array type.
        /// </summary>
        public static Arr Copy<T, Arr>(this Arr array, IReadOnlyPhaseArray<T> other) where Arr : IPhaseArray<T>
        {
            array.V1 = other.V1;
            array.V2 = other.V2;
            array.V3 = other.V3;
            array.I1 = other.I1;
            array.I2 = other.I2;
            array.I3 = other.I3;
            return array;
        }
        /// <summary>
        /// Returns a new set filled at call time; later changes to arr are not seen through it.
        /// </summary>
        public static IReadOnlyPhaseValueSet<T> GetVoltages<T>(this IReadOnlyPhaseArray<T> arr) 
        {
            return new PhaseValueSet<T>()
            {
                Phase1 = arr.V1,
                Phase2 = arr.V2,
                Phase3 = arr.V3
            };
        }
        public static IReadOnlyPhaseValueSet<T> GetCurrents<T>(this IReadOnlyPhaseArray<T> arr)
        {
            return new PhaseValueSet<T>()
            {
                Phase1 = arr.I1,
                Phase2 = arr.I2,
                Phase3 = arr.I3
            };
        }
    }
}
