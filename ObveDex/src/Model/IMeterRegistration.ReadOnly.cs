/*
 * Read-only result of a registration check: energy mode, pulses expected and received, percent
 * registration and percent error.
 */
using System.Numerics;

namespace ObveDex.Model
{
    public interface IMeterRegistration
    {
        EnergyMode EnergyMode { get; }
        
        double PulsesExpected { get; }

        int PulsesRecieved { get; }

        double PercentRegistration { get; }
        double PercentError { get; }
    }
}
