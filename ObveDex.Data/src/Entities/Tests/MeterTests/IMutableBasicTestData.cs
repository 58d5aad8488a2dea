/*
 * Settable counterpart of the meter test data contract, with the same readings and modes so a
 * result can be filled in or edited.
 */
using ObveDex.Data.Common;
using static ObveDex.Math.MeasurementMode;

namespace ObveDex.Data.Entities.Tests.MeterTests;

public interface IMutableBasicTestData
{
    /// <summary>
    /// Unlike the read-only contract, frequency is kept per phase, and the whole mapping can be
    /// replaced.
    /// </summary>
    MutablePhaseValueMapping<double> Frequency { get; set; }
    /// <summary>
    /// Voltage and Current have no setter, so the mapping instance a caller gets is the one kept,
    /// and changes go through the entries it holds.
    /// </summary>
    PhaseValueMapping<MutableDbMagPhase> Voltage { get; }
    PhaseValueMapping<MutableDbMagPhase> Current { get; }
    double NeutralVoltage { get; set; }
    double NeutralCurrent { get; set; }
    MutablePhaseValueMapping<double> PowerFactor { get; }
    MutablePhaseValueMapping<double> Watts { get; }
    MutablePhaseValueMapping<double> Va { get; }
    MutablePhaseValueMapping<double> Var { get; }
    MutablePhaseValueMapping<double> Vthd { get; }
    MutablePhaseValueMapping<double> Ithd { get; }
    double VSys { get; set; }
    double ISys { get; set; }
    double WattSys { get; set; }
    double VaSys { get; set; }
    double VarSys { get; set; }
    Domain VMode { get; set; }
    Domain IMode { get; set; }
    Watt WattMode { get; set; }
    Va VaMode { get; set; }
    Var VarMode { get; set; }
    VarSys VarSysMode { get; set; }
    PowerFactor PFMode { get; set; }
}
