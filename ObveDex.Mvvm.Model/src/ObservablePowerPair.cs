/*
 * Holds a voltage and a current of type T whose setters raise change notifications only when the
 * stored value actually differs.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using ObveDex.Model;

namespace ObveDex.Mvvm.Model
{
    public class ObservablePowerPair<T> : ObservableObject, IPowerPair<T>
    {
        public T Voltage { get => voltage; set => SetProperty(ref voltage, value); }
        public T Current { get => current; set => SetProperty(ref current, value); }
        private T voltage;

        private T current;
    }
}
