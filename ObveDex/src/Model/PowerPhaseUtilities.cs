/*
 * Extension helpers that translate between phase indices, phase sets and metered phase labels, and
 * that turn per-phase labels into visibility flags and derived phasors. A metered label names one
 * phase, or one phase paired with a second; the helpers split such labels into base phase,
 * reference phase and phase set. CalcPairs applies each slot's label to three input phasors,
 * copying a single phase and subtracting for ordered pairs. The visibility, pairing and counting
 * helpers come in overloads for MeteredPhase labels and for PhaseDesignator labels.
 */
using System.Runtime.CompilerServices;

namespace ObveDex.Model;

using static MethodImplOptions;

public static class PowerPhaseUtilities
{
    /// <summary>
    /// Converts an index to the phase set holding only that phase; any value other than A, B or C
    /// throws ArgumentException.
    /// </summary>
    [MethodImpl(AggressiveInlining)]
    public static PhaseSet AsSingleton(this PhaseIndex phase) => phase switch
    {
        PhaseIndex.A => PhaseSet.A,
        PhaseIndex.B => PhaseSet.B,
        PhaseIndex.C => PhaseSet.C,
        _ => throw new ArgumentException($"Unknown phase:  {phase}"),
    };

    /// <summary>
    /// Same mapping into the single-phase metered labels, with the same throw for unknown indices.
    /// </summary>
    [MethodImpl(AggressiveInlining)]
    public static MeteredPhase AsMetered(this PhaseIndex phase) => phase switch
    {
        PhaseIndex.A => MeteredPhase.A,
        PhaseIndex.B => MeteredPhase.B,
        PhaseIndex.C => MeteredPhase.C,
        _ => throw new ArgumentException($"Unknown phase:  {phase}"),
    };

    /// <summary>
    /// Builds the label for this phase measured against a reference, e.g. B with C gives BC and C
    /// with A gives CA; a reference equal to the phase, or any unknown index, gives None instead of
    /// throwing.
    /// </summary>
    [MethodImpl(AggressiveInlining)]
    public static MeteredPhase DeltaWith(this PhaseIndex phase, PhaseIndex reference) => phase switch
    {
        PhaseIndex.A => reference switch
        {
            PhaseIndex.B => MeteredPhase.AB,
            PhaseIndex.C => MeteredPhase.AC,
            _ => MeteredPhase.None,
        },
        PhaseIndex.B => reference switch
        {
            PhaseIndex.A => MeteredPhase.BA,
            PhaseIndex.C => MeteredPhase.BC,
            _ => MeteredPhase.None,
        },
        PhaseIndex.C => reference switch
        {
            PhaseIndex.A => MeteredPhase.CA,
            PhaseIndex.B => MeteredPhase.CB,
            _ => MeteredPhase.None,
        },
        _ => MeteredPhase.None,
    };

    /// <summary>
    /// IEC names phases 1, 2 and 3; every other standard gets A, B and C.
    /// </summary>
    [MethodImpl(AggressiveInlining)]
    public static string GetPhaseName(this PhaseIndex phase, StandardsBody standard) => phase switch
    {
        PhaseIndex.A => standard == StandardsBody.IEC ? "1" : "A",
        PhaseIndex.B => standard == StandardsBody.IEC ? "2" : "B",
        PhaseIndex.C => standard == StandardsBody.IEC ? "3" : "C",
        _ => throw new ArgumentException($"Unknown phase:  {phase}"),
    };

    /// <summary>
    /// Treats PhaseSet as bit flags: the phase is included when its singleton's bits overlap the
    /// set.
    /// </summary>
    [MethodImpl(AggressiveInlining)]
    public static bool IncludesPhase(this PhaseSet set, PhaseIndex phase) => (set & phase.AsSingleton()) != PhaseSet.None;

    /// <summary>
    /// Returns true at the first phase the set includes; an empty argument list gives false.
    /// </summary>
    [MethodImpl(AggressiveInlining)]
    public static bool IncludesAnyPhases(this PhaseSet set, params PhaseIndex[] phases)
    {
        foreach (var phase in phases)
        {
            if (set.IncludesPhase(phase))
            {
                return true;
            }
        }

        return false;
    }

    [MethodImpl(AggressiveInlining)]
    public static bool IncludesAnyPhases(this PhaseSet set, PhaseSet phases) => (set & phases) != PhaseSet.None;

    /// <summary>
    /// Returns false at the first missing phase; an empty argument list gives true, matching the
    /// PhaseSet overload below with an empty set.
    /// </summary>
    [MethodImpl(AggressiveInlining)]
    public static bool IncludesAllPhases(this PhaseSet set, params PhaseIndex[] phases)
    {
        foreach (var phase in phases)
        {
            if (!set.IncludesPhase(phase))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// True when every bit of phases is present in set, e.g. set AB with phases A gives true, set A
    /// with phases AB gives false.
    /// </summary>
    [MethodImpl(AggressiveInlining)]
    public static bool IncludesAllPhases(this PhaseSet set, PhaseSet phases) => (set & phases) == phases;

    /// <summary>
    /// Returns the first-named phase of a label, e.g. BC gives B, and null for None; labels not
    /// listed, such as AN, BN and CN, throw ArgumentException.
    /// </summary>
    [MethodImpl(AggressiveInlining)]
    public static PhaseIndex? GetBasePhase(this MeteredPhase delta) => delta switch
    {
        MeteredPhase.None => null,
        MeteredPhase.A => PhaseIndex.A,
        MeteredPhase.B => PhaseIndex.B,
        MeteredPhase.C => PhaseIndex.C,
        MeteredPhase.AB => PhaseIndex.A,
        MeteredPhase.AC => PhaseIndex.A,
        MeteredPhase.BA => PhaseIndex.B,
        MeteredPhase.BC => PhaseIndex.B,
        MeteredPhase.CA => PhaseIndex.C,
        MeteredPhase.CB => PhaseIndex.C,
        _ => throw new ArgumentException(),
    };

    /// <summary>
    /// Returns the second-named phase, e.g. CA gives A; single-phase labels and None give null, and
    /// unlisted labels throw as in GetBasePhase.
    /// </summary>
    [MethodImpl(AggressiveInlining)]
    public static PhaseIndex? GetReferencePhase(this MeteredPhase delta) => delta switch
    {
        MeteredPhase.None => null,
        MeteredPhase.A => null,
        MeteredPhase.B => null,
        MeteredPhase.C => null,
        MeteredPhase.AB => PhaseIndex.B,
        MeteredPhase.AC => PhaseIndex.C,
        MeteredPhase.BA => PhaseIndex.A,
        MeteredPhase.BC => PhaseIndex.C,
        MeteredPhase.CA => PhaseIndex.A,
        MeteredPhase.CB => PhaseIndex.B,
        _ => throw new ArgumentException(),
    };

    /// <summary>
    /// Drops the order of a pair, so BA and AB both give set AB; unlisted labels throw
    /// ArgumentException.
    /// </summary>
    [MethodImpl(AggressiveInlining)]
    public static PhaseSet GetPhases(this MeteredPhase delta) => delta switch
    {
        MeteredPhase.None => PhaseSet.None,
        MeteredPhase.A => PhaseSet.A,
        MeteredPhase.B => PhaseSet.B,
        MeteredPhase.C => PhaseSet.C,
        MeteredPhase.AB => PhaseSet.AB,
        MeteredPhase.AC => PhaseSet.AC,
        MeteredPhase.BA => PhaseSet.AB,
        MeteredPhase.BC => PhaseSet.BC,
        MeteredPhase.CA => PhaseSet.AC,
        MeteredPhase.CB => PhaseSet.BC,
        _ => throw new ArgumentException(),
    };

    /// <summary>
    /// Goes through GetPhases, so it throws for the same labels that method rejects.
    /// </summary>
    [MethodImpl(AggressiveInlining)]
    public static bool IncludesPhase(this MeteredPhase delta, PhaseIndex phase) => delta.GetPhases().IncludesPhase(phase);

    /// <summary>
    /// Prefixes V to the lower-cased enum name, e.g. BC gives "Vbc"; None gives an empty string
    /// rather than "Vnone".
    /// </summary>
    [MethodImpl(AggressiveInlining)]
    public static string GetAnsiVoltageLabel(this MeteredPhase delta) => (delta switch
    {
        MeteredPhase.None => "",
        _ => BuildAnsiLabel(delta, "V"),
    });

    [MethodImpl(AggressiveInlining)]
    public static string GetAnsiCurrentLabel(this MeteredPhase delta) => (delta switch
    {
        MeteredPhase.None => "",
        _ => BuildAnsiLabel(delta, "I"),
    });

    /// <summary>
    /// Puts P or S before V by the primary flag, e.g. a secondary AB label gives "SVab".
    /// </summary>
    [MethodImpl(AggressiveInlining)]
    public static string GetAnsiVoltageLabel(this MeteredPhase delta, bool isPrimary) => (delta switch
    {
        MeteredPhase.None => "",
        _ => BuildAnsiLabel(delta, isPrimary ? "PV" : "SV"),
    });

    /// <summary>
    /// Current counterpart: a primary C label gives "PIc".
    /// </summary>
    [MethodImpl(AggressiveInlining)]
    public static string GetAnsiCurrentLabel(this MeteredPhase delta, bool isPrimary) => (delta switch
    {
        MeteredPhase.None => "",
        _ => BuildAnsiLabel(delta, isPrimary ? "PI" : "SI")
    });

    [MethodImpl(AggressiveInlining)]
    private static string BuildAnsiLabel(MeteredPhase delta, string prefix) => $"{prefix}{delta.ToString().ToLower()}";

    /// <summary>
    /// Marks a slot visible when its label is set, then hides repeats so each distinct label shows
    /// once in its first slot: labels AB, AB, CA give visibility true, false, true.
    /// </summary>
    [MethodImpl(AggressiveInlining)]
    public static void SetVectorVisibility(this IReadOnlyPhaseValueSet<MeteredPhase> labels, IPhaseValueSet<bool> visibility)
    {
        foreach (var phase in Enum.GetValues<PhaseIndex>())
        {
            visibility[phase] = labels[phase] != MeteredPhase.None;
        }

        // The &= means these checks can only clear a flag, never set one for a None label.
        visibility.Phase2 &= (labels.Phase2 != labels.Phase1);
        visibility.Phase3 &= (labels.Phase3 != labels.Phase1);
        visibility.Phase3 &= (labels.Phase3 != labels.Phase2);
    }

    [MethodImpl(AggressiveInlining)]
    public static IPhaseValueSet<Zaldefen.Common.Math.Phasor> CalcPairs(this IReadOnlyPhaseValueSet<MeteredPhase> labels, IReadOnlyPhaseValueSet<Zaldefen.Common.Math.Phasor> values) => labels.CalcPairs<PhaseValueSet<Zaldefen.Common.Math.Phasor>>(values);

    /// <summary>
    /// Creates a fresh T and fills it through the three-argument overload, so callers choose the
    /// output's concrete type.
    /// </summary>
    [MethodImpl(AggressiveInlining)]
    public static T CalcPairs<T>(this IReadOnlyPhaseValueSet<MeteredPhase> labels, IReadOnlyPhaseValueSet<Zaldefen.Common.Math.Phasor> values) where T : IPhaseValueSet<Zaldefen.Common.Math.Phasor>, new()
    {
        var ret = new T();
        labels.CalcPairs(values, ret);
        return ret;
    }

    /// <summary>
    /// Writes one phasor per output slot from the label in that slot: A, B and C and their
    /// N-suffixed forms copy Phase1, Phase2 or Phase3, and ordered pairs subtract the second phase
    /// from the first, e.g. label BC gives input.Phase2 minus input.Phase3.
    /// </summary>
    [MethodImpl(AggressiveInlining)]
    public static void CalcPairs(this IReadOnlyPhaseValueSet<MeteredPhase> labels, IReadOnlyPhaseValueSet<Zaldefen.Common.Math.Phasor> input, IPhaseValueSet<Zaldefen.Common.Math.Phasor> output)
    {
        foreach (var phase in Enum.GetValues<PhaseIndex>())
        {
            // Starts at the default phasor, so None or any label not in the switch leaves a
            // default value in that slot.
            Zaldefen.Common.Math.Phasor result = default;

            switch (labels[phase])
            {
                case MeteredPhase.A:
                case MeteredPhase.AN:
                    result = input.Phase1;
                    break;

                case MeteredPhase.B:
                case MeteredPhase.BN:
                    result = input.Phase2;
                    break;

                case MeteredPhase.C:
                case MeteredPhase.CN:
                    result = input.Phase3;
                    break;

                case MeteredPhase.AB:
                    result = input.Phase1 - input.Phase2;
                    break;

                case MeteredPhase.AC:
                    result = input.Phase1 - input.Phase3;
                    break;

                case MeteredPhase.BA:
                    result = input.Phase2 - input.Phase1;
                    break;

                case MeteredPhase.BC:
                    result = input.Phase2 - input.Phase3;
                    break;

                case MeteredPhase.CA:
                    result = input.Phase3 - input.Phase1;
                    break;

                case MeteredPhase.CB:
                    result = input.Phase3 - input.Phase2;
                    break;
            }

            output[phase] = result;
        }
    }

    /// <summary>
    /// Counts slots whose label is not None, so labels AB, None, CA give 2; duplicate labels are
    /// each counted.
    /// </summary>
    public static int Count(this IReadOnlyPhaseValueSet<MeteredPhase> labels)
    {
        int ret = 0;

        foreach (var phase in Enum.GetValues<PhaseIndex>())
        {
            if (labels[phase] != MeteredPhase.None)
            {
                ret++;
            }
        }

        return ret;
    }

    /// <summary>
    /// Same rules as the MeteredPhase overload, but compares whole designators, so two slots with
    /// the same phase but different primary or voltage flags both stay visible.
    /// </summary>
    [MethodImpl(AggressiveInlining)]
    public static void SetVectorVisibility(this IReadOnlyPhaseValueSet<PhaseDesignator> labels, IPhaseValueSet<bool> visibility)
    {
        foreach (var phase in Enum.GetValues<PhaseIndex>())
        {
            visibility[phase] = labels[phase] != PhaseDesignator.None;
        }

        visibility.Phase2 &= (labels.Phase2 != labels.Phase1);
        visibility.Phase3 &= (labels.Phase3 != labels.Phase1);
        visibility.Phase3 &= (labels.Phase3 != labels.Phase2);
    }

    [MethodImpl(AggressiveInlining)]
    public static IPhaseValueSet<Zaldefen.Common.Math.Phasor> CalcPairs(this IReadOnlyPhaseValueSet<PhaseDesignator> labels, IReadOnlyPhaseValueSet<Zaldefen.Common.Math.Phasor> values)
        => labels.CalcPairs<PhaseValueSet<Zaldefen.Common.Math.Phasor>>(values);

    [MethodImpl(AggressiveInlining)]
    public static T CalcPairs<T>(this IReadOnlyPhaseValueSet<PhaseDesignator> labels, IReadOnlyPhaseValueSet<Zaldefen.Common.Math.Phasor> values)
        where T : IPhaseValueSet<Zaldefen.Common.Math.Phasor>, new()
    {
        var ret = new T();
        labels.CalcPairs(values, ret);
        return ret;
    }

    /// <summary>
    /// Uses only each designator's Phase, so the primary and voltage flags do not change the
    /// arithmetic.
    /// </summary>
    [MethodImpl(AggressiveInlining)]
    public static void CalcPairs(this IReadOnlyPhaseValueSet<PhaseDesignator> labels, IReadOnlyPhaseValueSet<Zaldefen.Common.Math.Phasor> input, IPhaseValueSet<Zaldefen.Common.Math.Phasor> output)
    {
        foreach (var phase in Enum.GetValues<PhaseIndex>())
        {
            Zaldefen.Common.Math.Phasor result = default;

            switch (labels[phase].Phase)
            {
                case MeteredPhase.A:
                case MeteredPhase.AN:
                    result = input.Phase1;
                    break;

                case MeteredPhase.B:
                case MeteredPhase.BN:
                    result = input.Phase2;
                    break;

                case MeteredPhase.C:
                case MeteredPhase.CN:
                    result = input.Phase3;
                    break;

                case MeteredPhase.AB:
                    result = input.Phase1 - input.Phase2;
                    break;

                case MeteredPhase.AC:
                    result = input.Phase1 - input.Phase3;
                    break;

                case MeteredPhase.BA:
                    result = input.Phase2 - input.Phase1;
                    break;

                case MeteredPhase.BC:
                    result = input.Phase2 - input.Phase3;
                    break;

                case MeteredPhase.CA:
                    result = input.Phase3 - input.Phase1;
                    break;

                case MeteredPhase.CB:
                    result = input.Phase3 - input.Phase2;
                    break;
            }

            output[phase] = result;
        }
    }


    /// <summary>
    /// Counts slots not equal to PhaseDesignator.None, e.g. PVa, None, SIb give 2.
    /// </summary>
    [MethodImpl(AggressiveInlining)]
    public static int Count(this IReadOnlyPhaseValueSet<PhaseDesignator> labels)
    {
        int ret = 0;

        foreach (var phase in Enum.GetValues<PhaseIndex>())
        {
            if (labels[phase] != PhaseDesignator.None)
            {
                ret++;
            }
        }

        return ret;
    }
}
