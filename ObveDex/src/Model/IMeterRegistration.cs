/*
 * Defines the energy quantities a registration can be computed for and the result fields that
 * GetRegistration fills in.
 */
namespace ObveDex.Model
{
    public enum EnergyMode
    {
        Wh,
        VAh,
        VARh,
        I2h,
        V2h,
    }
    public interface IMeterRegistration
    {
        EnergyMode EnergyMode { get; set; }
        double PulsesExpected { get; set; }
        int PulsesRecieved { get; set; }
        double PercentRegistration { get; set; }
        double PercentError { get; set; }
    }
}
