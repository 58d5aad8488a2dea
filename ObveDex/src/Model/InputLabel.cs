/*
 * Parses short text labels naming a measured input into a normalized four-character form: location
 * S or P, measurement V or I, a base phase a, b, c or n, and an optional reference phase that
 * defaults to x. Parse caches one result per exact input string under a lock, so repeated lookups
 * skip validation, while invalid labels throw ApplicationException and are not cached. A label
 * with an x among its first three characters becomes an empty label that holds no value and
 * reports MeteredPhase.None.
 */
using System.Diagnostics;

namespace ObveDex.Model;

[DebuggerDisplay("{CannonicalLabel}")]
public struct InputLabel : IEquatable<InputLabel>
{
    private const string EMPTY_LABEL = "xxxx";
    private const int LOCATION_CHAR_INDEX = 0;
    private const int MEASUREMENT_CHAR_INDEX = 1;
    private const int BASE_PHASE_CHAR_INDEX = 2;
    private const int REFERENCE_PHASE_CHAR_INDEX = 3;

    private const string LEGAL_LOCATIONS = "SP";
    private const string LEGAL_MEAUREMENTS = "VI";
    private const string LEGAL_PHASES = "abcn";

    private readonly string? value;
    private readonly MeteredPhase meteredPhase;

    public string CannonicalLabel => value ?? EMPTY_LABEL;
    /// <summary>
    /// Trailing x padding is removed, so "SIax" displays as "SIa"; an empty label displays as an
    /// empty string.
    /// </summary>
    public string DsiplayLabel => value?.TrimEnd('x') ?? string.Empty;


    /// <summary>
    /// Keyed by the raw input, so "pvab" and "PVab" occupy separate entries that nonetheless
    /// compare equal.
    /// </summary>
    private static readonly Dictionary<string, InputLabel> cache = new();

    public static InputLabel Parse(string label)
    {
        lock (cache)
        {
            if (cache.TryGetValue(label, out var ret))
            {
                return ret;
            }
            else
            {
                // The constructor runs before the assignment, so a label that throws leaves the
                // cache unchanged.
                return cache[label] = new(label);
            }
        }
    }

    public readonly MeteredPhase MeteredPhases => meteredPhase;

    private InputLabel(string value)
    {
        var length = value.Length;

        if (length < 3)
            throw new ApplicationException("Too few characters in label");

        // Upper case location and measurement chars
        char locationChar = char.ToUpper(value[LOCATION_CHAR_INDEX]);
        char measurementChar = char.ToUpper(value[MEASUREMENT_CHAR_INDEX]);
        char phaseChar = char.ToLower(value[BASE_PHASE_CHAR_INDEX]);
        char refPhaseChar = length > REFERENCE_PHASE_CHAR_INDEX ? char.ToLower(value[REFERENCE_PHASE_CHAR_INDEX]) : 'x';

        // Checked before validation, so "xVa" or "Pxz" yields an empty label even though a later
        // character would be illegal.
        if (locationChar == 'X' || measurementChar == 'X' || phaseChar == 'x')
        {
            this.value = null;
            meteredPhase = MeteredPhase.None;
            return;
        }

        // Validate remaining chars
        if (!LEGAL_LOCATIONS.Contains(locationChar))
            throw new ApplicationException("InputLabel's first character must be S, P, or x");

        if (!LEGAL_MEAUREMENTS.Contains(measurementChar))
            throw new ApplicationException("InputLabel's second character must be V or I");

        if (!LEGAL_PHASES.Contains(phaseChar))
            throw new ApplicationException("InputLabel's third character must be a, b, c, or n");

        if (refPhaseChar != 'x' && !LEGAL_PHASES.Contains(refPhaseChar))
            throw new ApplicationException("InputLabel's fourth character must be a, b, c, n, or x");

        if (phaseChar == refPhaseChar)
            throw new ApplicationException("InputLabel's third and fourth characters must not refer to the same phase");

        // Case-insensitive parse of the one or two phase characters: "pvab" parses "ab" to
        // MeteredPhase.AB and stores "PVab", while "sia" parses "a" and stores "SIax"; a pair with
        // no matching member gives None.
        meteredPhase = Enum.TryParse<MeteredPhase>(value.Substring(BASE_PHASE_CHAR_INDEX, refPhaseChar == 'x' ? 1 : 2), true, out var meteredPhases) ? meteredPhases : MeteredPhase.None;
        this.value = $"{locationChar}{measurementChar}{phaseChar}{refPhaseChar}";
    }

    public override bool Equals(object? obj) => obj is InputLabel lbl ? Equals(lbl) : false;

    public bool Equals(InputLabel other)
    {
        return Object.Equals(value, other.value);
    }

    public override string ToString() => CannonicalLabel;
    public override int GetHashCode() => CannonicalLabel.GetHashCode();

    public static bool operator ==(InputLabel lhs, InputLabel rhs) => lhs.Equals(rhs);
    public static bool operator !=(InputLabel lhs, InputLabel rhs) => !lhs.Equals(rhs);
}
