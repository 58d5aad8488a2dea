/*
 * Enums that choose which measurement definition is used for the RMS domain, power factor, VA, VAR
 * and watts. Each member carries a Display attribute whose description, and for Fund also a name,
 * comes from the MeasureModeEquations resources. The first member of each attributed enum is 0, so
 * default(T) selects TDrms, PFa, Sa, Qa or Pa.
 */
using System.ComponentModel.DataAnnotations;
using ObveDex.Properties;

namespace ObveDex.Math
{
    public static class MeasurementMode
    {
        public enum Domain
        {
            [Display(ResourceType = typeof(MeasureModeEquations), Description = nameof(MeasureModeEquations.TDrmsDesc))]
            TDrms = 0,
            [Display(ResourceType = typeof(MeasureModeEquations), Description = nameof(MeasureModeEquations.FDrmsDesc))]
            FDrms = 1,
            [Display(ResourceType = typeof(MeasureModeEquations), Name = nameof(MeasureModeEquations.FundName), Description = nameof(MeasureModeEquations.FundDesc))]
            Fund = 2
        }

        public enum PowerFactor
        {
            [Display(ResourceType = typeof(MeasureModeEquations), Description = nameof(MeasureModeEquations.PFaDesc))]
            PFa = 0,
            [Display(ResourceType = typeof(MeasureModeEquations), Description = nameof(MeasureModeEquations.PF1Desc))]
            PF1 = 1,
            [Display(ResourceType = typeof(MeasureModeEquations), Description = nameof(MeasureModeEquations.PFtDesc))]
            PFt = 2
        }

        /// <summary>
        /// Values do not follow declaration order: Sa is 0, S1pq 1, St 2 and S1 3, so any stored or
        /// cast integer must use these numbers and not the position in the list.
        /// </summary>
        public enum Va
        {
            [Display(ResourceType = typeof(MeasureModeEquations), Description = nameof(MeasureModeEquations.SaDesc))]
            Sa = 0,
            [Display(ResourceType = typeof(MeasureModeEquations), Description = nameof(MeasureModeEquations.S1Desc))]
            S1 = 3,
            [Display(ResourceType = typeof(MeasureModeEquations), Description = nameof(MeasureModeEquations.S1pqDesc))]
            S1pq = 1,
            [Display(ResourceType = typeof(MeasureModeEquations), Description = nameof(MeasureModeEquations.StDesc))]
            St = 2
        }

        public enum Var
        {
            [Display(ResourceType = typeof(MeasureModeEquations), Description = nameof(MeasureModeEquations.QaDesc))]
            Qa = 0,
            [Display(ResourceType = typeof(MeasureModeEquations), Description = nameof(MeasureModeEquations.Q1Desc))]
            Q1 = 1,
            [Display(ResourceType = typeof(MeasureModeEquations), Description = nameof(MeasureModeEquations.QtDesc))]
            Qt = 2
        }

        /// <summary>
        /// Members reuse the Var values, so casting between Var and VarSys keeps the meaning; -1
        /// adds a no-selection value, spelled both None and NONE, and either name parses to -1.
        /// </summary>
        public enum VarSys
        {
            None = -1,
            Qa = Var.Qa,
            Q1 = Var.Q1,
            Qt = Var.Qt,
            NONE = -1
        }

        public enum Watt
        {
            [Display(ResourceType = typeof(MeasureModeEquations), Description = nameof(MeasureModeEquations.PaDesc))]
            Pa = 0,
            [Display(ResourceType = typeof(MeasureModeEquations), Description = nameof(MeasureModeEquations.P1Desc))]
            P1 = 1,
            [Display(ResourceType = typeof(MeasureModeEquations), Description = nameof(MeasureModeEquations.PtDesc))]
            Pt = 2
        }

    }
}
