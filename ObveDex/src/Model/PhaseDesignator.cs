/*
 * Identifies a measured signal by a primary flag, a voltage flag and a metered phase. Whenever the
 * phase's underlying value is zero, both flag getters report false and Exists is false, so
 * equality, hashing, formatting and the bool conversion ignore the flags such a designator was
 * built with. Static members supply the common single-phase designators.
 */
namespace ObveDex.Model;

public struct PhaseDesignator : IEquatable<PhaseDesignator>
{
    /// <summary>
    /// Masking with the phase check keeps the flag from mattering when no phase is set; the
    /// equality operators and hash below read these getters rather than the fields.
    /// </summary>
    public bool IsPrimary { get => (byte)Phase != 0 && isPrimary; init => isPrimary = value; }
    public bool IsVoltage { get => (byte)Phase != 0 && isVoltage; init => isVoltage = value; }
    public MeteredPhase Phase { readonly get => phase; init => phase = value; }

    public bool Exists => (byte)Phase != 0;
    public string Context => (byte)Phase == 0 ? string.Empty : ((IsPrimary ? "P" : "S") + (IsVoltage ? "V" : "I"));

    private readonly MeteredPhase phase;
    private bool isPrimary;
    private bool isVoltage;

    public PhaseDesignator(bool isPrimary, bool isVoltage, MeteredPhase phase)
    {
        this.isPrimary = isPrimary;
        this.isVoltage = isVoltage;
        // Assigned through the init accessor, which a constructor may call; the backing field is
        // readonly.
        Phase = phase;
    }

    public override string ToString()
    {
        // Produces the two flag letters followed by the lower-cased phase name, e.g. SVb gives
        // "SVb" and a primary voltage on AB gives "PVab"; a zero phase gives an empty string.
        return (byte)Phase == 0
            ? string.Empty
            : (IsPrimary ? "P" : "S") + (IsVoltage ? "V" : "I") + Phase.ToString().ToLower();
    }

    #region Equality overrides
    public bool Equals(PhaseDesignator other) => this == other;
    public override bool Equals(object? obj) => obj is PhaseDesignator x ? this == x : false;
    /// <summary>
    /// Hashes the masked getter values, not the raw fields, so designators that compare equal also
    /// hash equal.
    /// </summary>
    public override int GetHashCode() => HashCode.Combine(IsPrimary, IsVoltage, Phase);
    #endregion

    #region Static Constructors

    public static PhaseDesignator GetPrimaryVoltage(MeteredPhase p) => new(true, true, p);
    public static PhaseDesignator GetSecondaryVoltage(MeteredPhase p) => new(false, true, p);
    public static PhaseDesignator GetPrimaryCurrent(MeteredPhase p) => new(true, false, p);
    public static PhaseDesignator GetSecondaryCurrent(MeteredPhase p) => new(false, false, p);
    public static PhaseDesignator None { get; } = new(false, false, MeteredPhase.None);
    public static PhaseDesignator PVa { get; } = new(true, true, MeteredPhase.A);
    public static PhaseDesignator PVb { get; } = new(true, true, MeteredPhase.B);
    public static PhaseDesignator PVc { get; } = new(true, true, MeteredPhase.C);
    public static PhaseDesignator SVa { get; } = new(false, true, MeteredPhase.A);
    public static PhaseDesignator SVb { get; } = new(false, true, MeteredPhase.B);
    public static PhaseDesignator SVc { get; } = new(false, true, MeteredPhase.C);
    public static PhaseDesignator PIa { get; } = new(true, false, MeteredPhase.A);
    public static PhaseDesignator PIb { get; } = new(true, false, MeteredPhase.B);
    public static PhaseDesignator PIc { get; } = new(true, false, MeteredPhase.C);
    public static PhaseDesignator SIa { get; } = new(false, false, MeteredPhase.A);
    public static PhaseDesignator SIb { get; } = new(false, false, MeteredPhase.B);
    public static PhaseDesignator SIc { get; } = new(false, false, MeteredPhase.C);

    #endregion

    #region Operator overrides
    /// <summary>
    /// Compares getters, so two zero-phase designators built with different flags are equal.
    /// </summary>
    public static bool operator ==(PhaseDesignator lhs, PhaseDesignator rhs) =>
        lhs.IsPrimary == rhs.IsPrimary
        && lhs.IsVoltage == rhs.IsVoltage
        && lhs.Phase == rhs.Phase;

    public static bool operator !=(PhaseDesignator lhs, PhaseDesignator rhs) =>
        lhs.IsPrimary != rhs.IsPrimary
        || lhs.IsVoltage != rhs.IsVoltage
        || lhs.Phase != rhs.Phase;

    /// <summary>
    /// Explicit conversion, so code must write (bool)p to test whether a phase is set.
    /// </summary>
    public static explicit operator bool(PhaseDesignator p) => p.Exists;
    #endregion
}
