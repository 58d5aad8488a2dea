/*
 * Holds a magnitude and phase pair whose setters raise PropertyChanged through the toolkit's
 * SetProperty, so bound views follow edits; Copy pulls both values from any IMagPhase.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zaldefen.Common.Math;

namespace Zaldefen.Mvvm.Math
{
    public class ObservableMagPhase : ObservableObject, IMagPhase
    {
        private double magnitude;
        private double phase;

        public double Magnitude
        {
            get => magnitude;
            set => SetProperty(ref magnitude, value);
        }

        public double Phase
        {
            get => phase;
            set => SetProperty(ref phase, value);
        }

        public ObservableMagPhase() : this(0, 0) { }
        public ObservableMagPhase(double mag, double phase)
        {
            Magnitude = mag;
            Phase = phase;
        }
        /// <summary>
        /// Assigns through the setters, so observers see Magnitude then Phase notifications, each
        /// only if that value changed; a null argument throws NullReferenceException.
        /// </summary>
        public void Copy(IMagPhase other)
        {
            Magnitude = other.Magnitude;
            Phase = other.Phase;
        }
    }
}
