/*
 * Holds six per-phase double sets (PowerFactor, Watts, Va, Var, I2, V2), each beside a separately
 * stored system value. EnergyData reads these sets and system values to scale them by time.
 */
namespace ObveDex.Model
{
    public class PowerData : IPowerData
    {
        /// <summary>
        /// Initializers give each instance its own sets; init lets an object initializer supply a
        /// different set instead.
        /// </summary>
        public IPhaseValueSet<double> PowerFactor { get; init; } = new PhaseValueSet<double>();
        IPhaseValueSet<double> IPowerData.PowerFactor => PowerFactor;
        /// <summary>
        /// System values are set independently; nothing here keeps them equal to the per-phase
        /// sums.
        /// </summary>
        public double PfSys { get; set; }

        public IPhaseValueSet<double> Watts { get; init; } = new PhaseValueSet<double>();
        IPhaseValueSet<double> IPowerData.Watts => Watts;
        public double WattSys { get; set; }
        public IPhaseValueSet<double> Va { get; init; } = new PhaseValueSet<double>();
        IPhaseValueSet<double> IPowerData.Va => Va;
        public double VaSys {get; set;}
        
        public IPhaseValueSet<double> Var { get; init; } = new PhaseValueSet<double>();
        IPhaseValueSet<double> IPowerData.Var => Var;
        public double VarSys { get; set;}
        public IPhaseValueSet<double> I2 { get; init; } = new PhaseValueSet<double>();
        IPhaseValueSet<double> IPowerData.I2 => I2;
        public double I2Sys { get; set; }
        public IPhaseValueSet<double> V2 { get; init; } = new PhaseValueSet<double>();

        public double V2Sys { get; set; }

        public PowerData() { }
    }
}
