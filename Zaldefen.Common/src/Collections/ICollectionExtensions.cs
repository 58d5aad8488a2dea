/*
 * Adds helpers for collections: skip null values, and bulk-add that uses List.AddRange when the
 * target is a List.
 */
using System.Collections.Generic;

namespace Zaldefen.Common.Collections;

public static class ICollectionExtensions
{
    public static void AddNotNull<T>(this ICollection<T> collection, T value) where T : class
    {
        if (value != null)
        {
            collection.Add(value);
        }
    }

    public static void AddAll<T>(this ICollection<T> collection, IEnumerable<T> values)
    {
        if (collection is List<T> list)
        {
            list.AddRange(values);
        }
        else
        {
            foreach (var value in values)
            {
                collection.Add(value);
            }
        }
    }
}
