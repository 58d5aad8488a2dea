/*
 * Declares accumulators that take single values, params arrays or sequences of a subtype S.
 * IAccumulator returns a T from each Accumulate call, while IMultiAccumulator returns nothing from
 * Accumulate. Both expose Count and Reset.
 */
using System.Collections.Generic;

namespace Zaldefen.Common.Math.Accumulators;

public interface IAccumulator<T>
{
    int Count { get; }

    T Accumulate(T value);

    T Accumulate(params T[] values);

    T Accumulate<S>(IEnumerable<S> values) where S : T;

    void Reset();
}

public interface IMultiAccumulator<T>
{
    int Count { get; }

    void Accumulate(T value);

    void Accumulate(params T[] values);

    void Accumulate<S>(IEnumerable<S> values) where S : T;

    void Reset();
}

/// <summary>
/// Accumulator over doubles.
/// </summary>
public interface IAccumulator : IAccumulator<double>
{
}

/// <summary>
/// Multi-accumulator over doubles.
/// </summary>
public interface IMultiAccumulator : IMultiAccumulator<double>
{
}
