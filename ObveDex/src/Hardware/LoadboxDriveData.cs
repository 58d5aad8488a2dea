/*
 * Carries one reading's drive phasors, frequency, and system-wide and per-phase watts, vars, VA
 * and power factor; each object-valued property starts as a new instance rather than null.
 */
using ObveDex.Model;

namespace ObveDex.Hardware;

public class LoadboxDriveData
{
    public PhasorArray DriveValues { get; set; } = new();
    public double SysPf { get; set; }
    public double SysWatts { get; set; }
    public double SysVars { get; set; }
    public double SysVa { get; set; }
    public double Frequency { get; set; }
    public PhaseValueSet<double> Watts { get; set; } = new();
    public PhaseValueSet<double> Vars { get; set; } = new();
    public PhaseValueSet<double> Va { get; set; } = new();
    public PhaseValueSet<double> Pf { get; set; } = new();
}
