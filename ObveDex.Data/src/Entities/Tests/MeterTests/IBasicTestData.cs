/*
 * Read-only contract for one meter test result: per-phase voltage and current as DbMagPhase
 * values, per-phase PowerFactor, Watts, Va, Var, Vthd and Ithd, neutral readings, system totals,
 * and the measurement mode behind each group.
 */
using ObveDex.Data.Common;
using static ObveDex.Math.MeasurementMode;

namespace ObveDex.Data.Entities.Tests.MeterTests;

public interface IBasicTestData
{
    /// <summary>
    /// Frequency is a single value here, while the mutable contract keeps it per phase.
    /// </summary>
    double Frequency { get; }
    PhaseValueMapping<DbMagPhase> Voltage { get; }
    PhaseValueMapping<DbMagPhase> Current { get; }
    double NeutralVoltage { get; }
    double NeutralCurrent { get; }
    PhaseValueMapping<double> PowerFactor { get; }
    PhaseValueMapping<double> Watts { get; }
    PhaseValueMapping<double> Va { get; }
    PhaseValueMapping<double> Var { get; }
    PhaseValueMapping<double> Vthd { get; }
    PhaseValueMapping<double> Ithd { get; }
    double VSys { get; }
    double ISys { get; }
    double WattSys { get; }
    double VaSys { get; }
    double VarSys { get; }
    /// <summary>
    /// These mode types come from ObveDex.Math.MeasurementMode through the static using directive.
    /// </summary>
    Domain VMode { get; }
    Domain IMode { get; }
    Watt WattMode { get; }
    Va VaMode { get; }
    Var VarMode { get; }
    VarSys VarSysMode { get; }
    PowerFactor PFMode { get; }
}
