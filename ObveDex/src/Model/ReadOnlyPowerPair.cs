/*
 * A voltage and current value of one type, fixed at construction in ReadOnlyPowerPair and freely
 * settable in PowerPair.
 */
namespace ObveDex.Model
{
    public class ReadOnlyPowerPair<T> : IReadOnlyPowerPair<T>
    {
        public T Voltage { get; }
        public T Current { get; }

        public ReadOnlyPowerPair(T v, T i) 
        {
            Voltage = v;
            Current = i;
        }
    }
    public class PowerPair<T> : IPowerPair<T>
    {
        public T Voltage { get; set; }
        public T Current { get; set; }
    }
}
