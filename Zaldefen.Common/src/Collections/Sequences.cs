/*
 * Yields a value count times, lazily. A count of zero or less yields nothing.
 */
using System.Collections.Generic;

namespace Zaldefen.Common.Collections;

public static class Sequences
{
    public static IEnumerable<T> Repeat<T>(this T value, int count)
    {
        for (var i = 0; i < count; i++)
        {
            yield return value;
        }
    }
}
