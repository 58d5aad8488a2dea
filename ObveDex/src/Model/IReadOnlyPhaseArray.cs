/*
 * Read-only view of six values of one type: three voltages V1 to V3 and three currents I1 to I3.
 */
namespace ObveDex.Model
{
    public interface IReadOnlyPhaseArray<out T>
    {
        /// <summary>
        /// Shared instance holding default values.
        /// </summary>
        public static readonly IReadOnlyPhaseArray<T> Default;
        static IReadOnlyPhaseArray()
        {
            Default = new ThreePhaseArray<T>();
        }
        public T V1 { get; }
        public T V2 { get; }

        public T V3 { get; }

        public T I1 { get; }

        public T I2 { get; }

        public T I3 { get; }
    }
}
