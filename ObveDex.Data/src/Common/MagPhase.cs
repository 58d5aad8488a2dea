using System;
using Microsoft.EntityFrameworkCore;
using Zaldefen.Common.Math;
using Newtonsoft.Json;

using DoubleMag = System.Double;

namespace ObveDex.Data.Common
{
    /// <summary>
    /// A Database implementation of an Immutable, abstract magnitude and phase angle.
    /// </summary>
    [Owned]
    public class DbMagPhase : Zaldefen.Common.Math.IMagPhase
    {
        /// <summary>
        /// Magnitude of the vector, in units of whatever the vector represents
        /// </summary>
        [JsonProperty]
        public DoubleMag Magnitude { get; internal set; }
        /// <summary>
        /// Represents angle in degrees
        /// </summary>
        [JsonProperty]
        public double Phase { get; internal set; }

        /// <summary>
        /// Converts to Phasor by magnitude and angle; the Phase value is stored in degrees.
        /// </summary>
        public static implicit operator Phasor(DbMagPhase m) => new(m.Magnitude, m.Phase);

        /// <summary>
        /// A null DbMagPhase converts to a null Phasor.
        /// </summary>
        public static implicit operator Phasor?(DbMagPhase? m) => m is null ? null : (Phasor)m;

        /// <summary>
        /// Creates a new DbMagPhase. Its setters are internal, so outside this assembly values are
        /// created through this conversion.
        /// </summary>
        public static implicit operator DbMagPhase(Phasor p) => new() { Magnitude = p.Magnitude, Phase = p.Phase };
    }

    /// <summary>
    /// A Database implementation of a Mutable, abstract magnitude and phase angle.
    /// </summary>
    [Owned]
    public class MutableDbMagPhase : Zaldefen.Common.Math.IMagPhase
    {
        /// <summary>
        /// Magnitude of the vector, in units of whatever the vector represents
        /// </summary>
        [JsonProperty]
        public DoubleMag Magnitude { get; set; }
        /// <summary>
        /// Represents angle in degrees
        /// </summary>
        [JsonProperty]
        public double Phase { get; set; }

        /// <summary>
        /// Copies values from any IMagPhase, so the target object itself is kept.
        /// </summary>
        public void Copy(IMagPhase other)
        {
            Magnitude = other.Magnitude;
            Phase = other.Phase;
        }

        public static implicit operator Phasor(MutableDbMagPhase m) => new(m.Magnitude, m.Phase);

        public static implicit operator Phasor?(MutableDbMagPhase? m) => m is null ? null : (Phasor)m;

        public static implicit operator MutableDbMagPhase(Phasor p) => new() { Magnitude = p.Magnitude, Phase = p.Phase };

        /// <summary>
        /// Converting to the immutable type is implicit and always creates a new instance.
        /// </summary>
        public static implicit operator DbMagPhase(MutableDbMagPhase m) => new() { Magnitude = m.Magnitude, Phase = m.Phase };
        /// <summary>
        /// Converting from the immutable type is explicit and copies the values, so changes never
        /// affect the source.
        /// </summary>
        public static explicit operator MutableDbMagPhase(DbMagPhase m) => new() { Magnitude = m.Magnitude, Phase = m.Phase };
    }

}
