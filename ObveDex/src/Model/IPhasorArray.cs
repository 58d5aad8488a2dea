/*
 * Adds system-wide voltage and current values to a six-phasor array and copies both parts
 * together.
 */
using Zaldefen.Common.Math;

namespace ObveDex.Model
{
    public interface IReadOnlyPhasorArray : IReadOnlyPhaseArray<Phasor>
    {
        public static readonly IReadOnlyPhasorArray Default;
        static IReadOnlyPhasorArray()
        {
            Default = new PhasorArray();
        }
        public double VSys { get; }
        public double ISys { get; }
    }
    public static class IPhasorArrayUtils
    {
        /// <summary>
        /// Copies the six phasors first, then VSys and ISys, and returns the same object.
        /// </summary>
        public static P Copy<P>(this P phases, IReadOnlyPhasorArray other) where P : IPhasorArray
        {
            phases.Copy<Phasor, P>(other);
            phases.VSys = other.VSys;
            phases.ISys = other.ISys;
            return phases;
        }
    }
}
