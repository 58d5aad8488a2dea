/*
 * LINQ-style helpers over sequences: emptiness and count comparisons that stop enumerating early,
 * TimeSpan sums, null filtering, first-occurrence de-duplication, flattening, comparison-based min
 * and max, and zero-based paging. Collections report their Count directly instead of being
 * enumerated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Zaldefen.Common.Collections;

public static class IEnumerableExtensions
{
    /// <summary>
    /// Returns as soon as one element is seen.
    /// </summary>
    public static bool IsEmpty(this IEnumerable values)
    {
        foreach (var value in values)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// CountLT and CountLTE are negations built on CountGT, so CountLT(3) is !CountGT(2).
    /// </summary>
    public static bool CountLT<T>(this IEnumerable<T> source, int count)
    {
        return !source.CountGTE(count);
    }

    public static bool CountLTE<T>(this IEnumerable<T> source, int count)
    {
        return !source.CountGT(count);
    }

    public static bool CountEq<T>(this IEnumerable<T> source, int count)
    {
        if (count < 0) return false;

        if (source is ICollection<T> c) return c.Count == count;
        if (source is IReadOnlyCollection<T> rc) return rc.Count == count;

        foreach (var _ in source)
        {
            // For count 2 over four items, the counter goes 1, 0, -1, so the loop returns false on
            // the third item.
            if (--count < 0)
            {
                return false;
            }
        }

        return count == 0;
    }

    public static bool CountGTE<T>(this IEnumerable<T> source, int count)
    {
        return source.CountGT(count - 1);
    }

    public static bool CountGT<T>(this IEnumerable<T> source, int count)
    {
        // Any sequence, including an empty one, has more than a negative number of elements.
        if (count < 0) return true;

        if (source is ICollection<T> c) return c.Count > count;
        if (source is IReadOnlyCollection<T> rc) return rc.Count > count;

        foreach (var _ in source)
        {
            // For count 2 over three items, the counter goes 1, 0, -1 and the method returns true
            // on the third item without reading further.
            if (--count < 0)
            {
                return true;
            }
        }

        return false;
    }

    public static TimeSpan Sum(this IEnumerable<TimeSpan> source)
    {
        var t = TimeSpan.Zero;

        foreach (var x in source)
        {
            t += x;
        }

        return t;
    }

    public static TimeSpan Sum<T>(this IEnumerable<T> source, Func<T, TimeSpan> converter)
    {
        var t = TimeSpan.Zero;

        foreach (var x in source)
        {
            t += converter(x);
        }

        return t;
    }

    public static IEnumerable<T> WhereNotNull<T>(this IEnumerable<T> source) where T : class
    {
        return source.Where(x => x != null);
    }

    /// <summary>
    /// Lazily yields only the first occurrence of each value, using the default equality comparer.
    /// </summary>
    public static IEnumerable<T> Unique<T>(this IEnumerable<T> source)
    {
        var keys = new HashSet<T>();

        foreach (var value in source)
        {
            if (keys.Add(value))
            {
                yield return value;
            }
        }
    }

    /// <summary>
    /// De-duplicates by the key that keyFunc returns, keeping the first element for each key.
    /// </summary>
    public static IEnumerable<T> Unique<K, T>(this IEnumerable<T> source, Func<T, K> keyFunc)
    {
        var keys = new HashSet<K>();

        foreach (var value in source)
        {
            if (keys.Add(keyFunc(value)))
            {
                yield return value;
            }
        }
    }

    public static IEnumerable<TItem> Collapse<TItem, TSource>(this IEnumerable<TSource> sources,
        Func<TSource, IEnumerable<TItem>> selector)
    {
        foreach (var source in sources)
        {
            foreach (var result in selector(source))
            {
                yield return result;
            }
        }
    }

    public static T Max<T>(this IEnumerable<T> values, Comparison<T> compare)
    {
        // First throws InvalidOperationException on an empty sequence. A later element replaces
        // the current one only when it compares strictly greater, so ties keep the earlier
        // element.
        var a = values.First();

        foreach (var b in values.Skip(1))
        {
            if (compare(a, b) < 0) a = b;
        }

        return a;
    }

    public static T MaxOrDefault<T>(this IEnumerable<T> values, Comparison<T> compare)
    {
        // On an empty sequence this returns default(T). The source is enumerated twice, once by
        // FirstOrDefault and once by Skip.
        var a = values.FirstOrDefault();

        foreach (var b in values.Skip(1))
        {
            if (compare(a, b) < 0) a = b;
        }

        return a;
    }

    public static T Min<T>(this IEnumerable<T> values, Comparison<T> compare)
    {
        var a = values.First();

        foreach (var b in values.Skip(1))
        {
            if (compare(a, b) > 0) a = b;
        }

        return a;
    }

    public static T MinOrDefault<T>(this IEnumerable<T> values, Comparison<T> compare)
    {
        var a = values.FirstOrDefault();

        foreach (var b in values.Skip(1))
        {
            if (compare(a, b) > 0) a = b;
        }

        return a;
    }

    /// <summary>
    /// Page numbers start at zero, so pageSize 10 and pageNumber 2 skip 20 elements and take the
    /// next 10.
    /// </summary>
    public static IEnumerable<T> GetPage<T>(this IEnumerable<T> source, int pageSize, int pageNumber)
    {
        if (pageNumber != 0)
        {
            source = source.Skip(pageNumber * pageSize);
        }

        return source.Take(pageSize);
    }

    public static int GetPageCount<T>(this IEnumerable<T> source, int pageSize)
    {
        var totalCount = source.Count();
        // Rounds up: 25 items with pageSize 10 give 2, and the remainder raises it to 3. A
        // pageSize of zero throws DivideByZeroException.
        var totalPages = totalCount / pageSize;

        if (totalCount % pageSize != 0)
        {
            totalPages++;
        }

        return totalPages;
    }
}
