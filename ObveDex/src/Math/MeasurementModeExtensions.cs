/*
 * Maps a measurement domain to the matching watt, VA, var, system-var and power-factor mode, so
 * callers pick every quantity's mode from one domain setting. Each method handles the same three
 * domains, TDrms, FDrms and Fund, and throws NotImplementedException for any other domain value,
 * so adding a domain means extending all five switches.
 */
using System;

namespace ObveDex.Math
{
    public static class MeasurementModeExtensions
    {
        public static MeasurementMode.Watt GetWattMode(this MeasurementMode.Domain domain) => domain switch
        {
            MeasurementMode.Domain.TDrms => MeasurementMode.Watt.Pa,
            MeasurementMode.Domain.FDrms => MeasurementMode.Watt.P1,
            MeasurementMode.Domain.Fund => MeasurementMode.Watt.Pt,
            _ => throw new NotImplementedException()
        };

        /// <summary>
        /// Unlike the other four maps, the FDrms case here selects S1pq rather than a plain
        /// 1-suffixed member.
        /// </summary>
        public static MeasurementMode.Va GetVaMode(this MeasurementMode.Domain domain) => domain switch
        {
            MeasurementMode.Domain.TDrms => MeasurementMode.Va.Sa,
            MeasurementMode.Domain.FDrms => MeasurementMode.Va.S1pq,
            MeasurementMode.Domain.Fund => MeasurementMode.Va.St,
            _ => throw new NotImplementedException()
        };

        public static MeasurementMode.Var GetVarMode(this MeasurementMode.Domain domain) => domain switch
        {
            MeasurementMode.Domain.TDrms => MeasurementMode.Var.Qa,
            MeasurementMode.Domain.FDrms => MeasurementMode.Var.Q1,
            MeasurementMode.Domain.Fund => MeasurementMode.Var.Qt,
            _ => throw new NotImplementedException()
        };

        /// <summary>
        /// Returns the VarSys enum rather than Var; its three cases pair up with GetVarMode's by
        /// member name.
        /// </summary>
        public static MeasurementMode.VarSys GetVarSysMode(this MeasurementMode.Domain domain) => domain switch
        {
            MeasurementMode.Domain.TDrms => MeasurementMode.VarSys.Qa,
            MeasurementMode.Domain.FDrms => MeasurementMode.VarSys.Q1,
            MeasurementMode.Domain.Fund => MeasurementMode.VarSys.Qt,
            _ => throw new NotImplementedException()
        };

        public static MeasurementMode.PowerFactor GetPfMode(this MeasurementMode.Domain domain) => domain switch
        {
            MeasurementMode.Domain.TDrms => MeasurementMode.PowerFactor.PFa,
            MeasurementMode.Domain.FDrms => MeasurementMode.PowerFactor.PF1,
            MeasurementMode.Domain.Fund => MeasurementMode.PowerFactor.PFt,
            _ => throw new NotImplementedException()
        };
    }
}
