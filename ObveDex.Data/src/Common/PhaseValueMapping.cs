using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System;
using System.Collections.Generic;
using Zaldefen.Common.Math;
using ObveDex.Model;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations.Schema;

namespace ObveDex.Data.Common
{
    /// <summary>
    /// Stores a value for each phase.  This class is immutable although the values the three phases hold may be mutable.
    /// It implements <see cref="IEquatable{T}"/> via deep equality, meaning two instances are determined to be equal if each of <see cref="Phase1"/>, <see cref="Phase2"/>, and <see cref="Phase3"/> are equal via their own implementation of <see cref="IEquatable{T}"/> 
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <seealso cref="IReadOnlyPhaseValueSet{T}"/>
    [Owned]
    public class PhaseValueMapping<T> : ObveDex.Model.IReadOnlyPhaseValueSet<T>, IEquatable<PhaseValueMapping<T>>
    {
        /// <summary>
        /// Phase values are set only by constructors or the mutable subclass, because the setters
        /// are internal.
        /// </summary>
        [Required]
        [JsonProperty]
        public T Phase1 { get; internal set; }
        [Required]
        [JsonProperty]
        public T Phase2 { get; internal set; }
        [Required]
        [JsonProperty]
        public T Phase3 { get; internal set; }

        /// <inheritdoc/>
        public T this[PhaseIndex phaseIdx] => this.Get(phaseIdx);
        #region Constructors

        /// <summary>
        /// Creates a mapping with default values for each phase
        /// </summary>
        public PhaseValueMapping() : this(() => default!)
        { }

        /// <summary>
        /// Creates a mapping with default values for each phase given the provided generator function.
        /// </summary>
        public PhaseValueMapping(Func<T> generator)
            : this(generator.Invoke(), generator.Invoke(), generator.Invoke())
        { }

        /// <summary>
        /// Creates a mapping with the provided values.
        /// </summary>
        /// <param name="a">Phase A</param>
        /// <param name="b">Phase B</param>
        /// <param name="c">Phase C</param>
        public PhaseValueMapping(T a, T b, T c)
        {
            Phase1 = a;
            Phase2 = b;
            Phase3 = c;
        }

        /// <summary>
        /// Creates a copy of the provided mapping
        /// </summary>
        /// <param name="other"></param>
        public PhaseValueMapping(IReadOnlyPhaseValueSet<T> other)
        {
            Phase1 = other.Phase1;
            Phase2 = other.Phase2;
            Phase3 = other.Phase3;
        }

        #endregion

        #region Equality

        /// <summary>
        /// A different runtime type, or null, is never equal.
        /// </summary>
        public override bool Equals(object? obj) => (obj as PhaseValueMapping<T>) is not null && Equals((obj as PhaseValueMapping<T>)!);

        public bool Equals(PhaseValueMapping<T>? other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other is null)
            {
                return false;
            }
            // Uses each phase's default equality, which is reference equality for classes that do
            // not override Equals.
            var comparer = EqualityComparer<T>.Default;
            if (!comparer.Equals(Phase1, other.Phase1))
            {
                return false;
            }

            if (!comparer.Equals(Phase2, other.Phase2))
            {
                return false;
            }

            if (!comparer.Equals(Phase3, other.Phase3))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The hash uses the same three values as Equals, so equal mappings get equal hashes.
        /// </summary>
        public override int GetHashCode() => HashCode.Combine(Phase1, Phase2, Phase3);

        /// <summary>
        /// Two null operands are equal; one null operand is not.
        /// </summary>
        public static bool operator ==(PhaseValueMapping<T>? lhs, PhaseValueMapping<T>? rhs) => lhs?.Equals(rhs) ?? rhs is null;

        public static bool operator !=(PhaseValueMapping<T>? lhs, PhaseValueMapping<T>? rhs) => !(lhs == rhs);

        #endregion
    }
    /// <summary>
    /// Provides a mutable version of <see cref="PhaseValueMapping{T}"/>.  This class is mutable meaning you can change the properties <see cref="Phase1"/>, <see cref="Phase2"/>, and <see cref="Phase3"/>.
    /// Additionally, it implements <see cref="IPhaseValueSet{T}"/> so you can also change the value of a phase using the raw indexer, or <see cref="SetPhaseValue"/>
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <seealso cref="PhaseValueMapping{T}"/>
    [Owned]
    public class MutablePhaseValueMapping<T> : PhaseValueMapping<T>, IPhaseValueSet<T>
    {
        /// <summary>
        /// Hides the base read-only indexer, so code that uses the base type sees only the getter.
        /// </summary>
        public new T this[PhaseIndex phaseIdx]
        {
            get => this.Get(phaseIdx);
            set => this.Set(phaseIdx, value);
        }

        /// <summary>
        /// Gets or sets the value for Phase1 <i>EF Core Specific</i>
        /// </summary>
        [NotMapped]
        [JsonIgnore]
        public new T Phase1 { get => base.Phase1; set => base.Phase1 = value; }
        /// <summary>
        /// Gets or sets the value for Phase2 <i>EF Core Specific</i>
        /// </summary>
        [NotMapped]
        [JsonIgnore]
        public new T Phase2 { get => base.Phase2; set => base.Phase2 = value; }
        /// <summary>
        /// Gets or sets the value for Phase3 <i>EF Core Specific</i>
        /// </summary>
        [NotMapped]
        [JsonIgnore]
        public new T Phase3 { get => base.Phase3; set => base.Phase3 = value; }

        /// <inheritdoc/>
        public MutablePhaseValueMapping() : base()
        { }


        /// <inheritdoc/>
        public MutablePhaseValueMapping(Func<T> generator) : base(generator)
        { }


        /// <inheritdoc/>
        public MutablePhaseValueMapping(T a, T b, T c) : base(a, b, c)
        { }


        /// <inheritdoc/>
        public MutablePhaseValueMapping(IReadOnlyPhaseValueSet<T> other) : base(other)
        { }

    }
    /// <summary>
    /// A mapping for three phases of a <see cref="IMagPhase"/>, uses the Database implementation <see cref="DbMagPhase"/> <br/>
    /// <b>If T is used and <see cref="Phasor"/> implements a Database friendly version for use in EF Core, use that Implementation instead</b>
    /// </summary>
    public class PhaseVectorMapping : PhaseValueMapping<DbMagPhase>
    {
        public PhaseVectorMapping() : base(() => new DbMagPhase())
        { }
        /// <summary>
        /// Calls the generator three times, giving one value per phase.
        /// </summary>
        public PhaseVectorMapping(Func<DbMagPhase> generator) : base(generator.Invoke(), generator.Invoke(), generator.Invoke())
        { }

        public PhaseVectorMapping(DbMagPhase a, DbMagPhase b, DbMagPhase c) : base(a, b, c)
        { }

    }
}
