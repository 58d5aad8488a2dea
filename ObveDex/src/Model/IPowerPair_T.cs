/*
 * A voltage and current pair; the settable form redeclares both members with new to add setters.
 */
namespace ObveDex.Model
{
    public interface IReadOnlyPowerPair<T>
    {
        T Voltage { get; }
        T Current { get; }
    }
    
    public interface IPowerPair<T> : IReadOnlyPowerPair<T>
    {
        new T Voltage { get; set; }
        new T Current { get; set; }
    }
}
