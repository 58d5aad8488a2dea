/*
 * Stores one value for each of phases A, B and C, reachable either by property or by the string
 * keys "A", "B" and "C". WaveformPhaseMapping fills all three phases with amplitude/phase pairs
 * and adds amplitude helpers. AmplitudePhasePair holds the amplitude, the phase angle and an
 * Active flag.
 */
using System;
using ObveDex.Model;

namespace Tordenia.Zera
{
    /// <summary>
    /// Describes a mapping of values to A,B, and C phases.
    /// </summary>
    /// <typeparam name="T">The type of value to store on each phase.</typeparam>
    public class PhaseMapping<T>
    {
        public T A_Phase { get; set; }
        public T B_Phase { get; set; }
        public T C_Phase { get; set; }

        /// <summary>
        /// The keys must match exactly and are case-sensitive. "a", an empty string or null reaches
        /// the default branch and throws.
        /// </summary>
        public T this[string phase]
        {
            get
            {
                switch (phase)
                {
                    default:
                        throw new Exception("Error: That is not a phase mapping index.");
                    case "A":
                        return A_Phase;
                    case "B":
                        return B_Phase;
                    case "C":
                        return C_Phase;
                }
            }
            set
            {
                switch (phase)
                {
                    default:
                        throw new Exception("Error: That is not a phase mapping index.");
                    case "A":
                        A_Phase = value;
                        break;
                    case "B":
                        B_Phase = value;
                        break;
                    case "C":
                        C_Phase = value;
                        break;
                }
            }
        }

        /// <summary>
        /// A, B and C are copied to Phase1, Phase2 and Phase3 in that order.
        /// </summary>
        public void CopyTo(PhaseValueSet<T> toCopyTo)
        {
            toCopyTo.Phase1 = this.A_Phase;
            toCopyTo.Phase2 = this.B_Phase;
            toCopyTo.Phase3 = this.C_Phase;

            return;
        }
    }

    /// <summary>
    /// Describes a mapping of values to A,B, and C phases.
    /// </summary>
    public class WaveformPhaseMapping : PhaseMapping<AmplitudePhasePair>
    {
        public double ActivePhaseCount { get; set; } = 3;

        /// <summary>
        /// Each phase gets its own new pair, so GetAmplitude and GetPhase work on a new mapping
        /// without null checks.
        /// </summary>
        public WaveformPhaseMapping() : base()
        {
            this["A"] = new AmplitudePhasePair();
            this["B"] = new AmplitudePhasePair();
            this["C"] = new AmplitudePhasePair();
        }

        public double GetAmplitude(string phase_index)
        {
            return this[phase_index].Amplitude;
        }

        public double GetPhase(string phase_index)
        {
            return this[phase_index].Phase;
        }

        /// <summary>
        /// Divides by ActivePhaseCount, not by the number of Active flags. With amplitudes 230, 230
        /// and 0, the default count of 3 gives 153.33, while a count of 2 gives 230.
        /// </summary>
        public double AverageAmplitude()
        {
            return (this["A"].Amplitude + this["B"].Amplitude + this["C"].Amplitude)/ActivePhaseCount;
        }

        //AverageAmplitude without the division
        public double Sum()
        {
            return this["A"].Amplitude + this["B"].Amplitude + this["C"].Amplitude;
        }
    }


    public class AmplitudePhasePair
    {
        public double Amplitude { get; set; }
        public double Phase { get; set; }
        /// <summary>
        /// Active defaults to false, and no code in this class sets it.
        /// </summary>
        public bool Active { get; set; }
    }
}
