/*
 * Plain mutable holder for one registration result, as filled in by
 * EnergyModeUtils.GetRegistration.
 */
namespace ObveDex.Model
{
    public class MeterRegistration : IMeterRegistration
    {
        public EnergyMode EnergyMode { get; set; }

        public double PulsesExpected { get; set; }

        public int PulsesRecieved { get; set; }

        public double PercentRegistration { get; set; }

        public double PercentError { get; set; }

        public MeterRegistration() { }
    }
}
