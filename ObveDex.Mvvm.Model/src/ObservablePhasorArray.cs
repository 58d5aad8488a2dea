/*
 * Extends the obsolete three-phase phasor array with two bindable scalars, VSys and ISys, while
 * Copy delegates to IPhasorArrayUtils with this instance as target.
 */
using Zaldefen.Common.Math;
using ObveDex.Model;

namespace ObveDex.Mvvm.Model
{
    [System.Obsolete]
    public class ObservablePhasorArray : ObservableThreePhaseArray<Phasor>, IPhasorArray
    {
        public double VSys { get => v; set => SetProperty(ref v, value); }

        public double ISys { get => i; set => SetProperty(ref i, value); }

        public virtual IPhasorArray Copy(IReadOnlyPhasorArray other)
        {
            return IPhasorArrayUtils.Copy<ObservablePhasorArray>(this, other);
        }

        private double v;

        private double i;

    }
}
