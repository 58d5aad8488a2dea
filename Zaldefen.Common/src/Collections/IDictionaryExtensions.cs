using System;
using System.Collections.Generic;

namespace Zaldefen.Common.Collections;

public static class IDictionaryExtensions
{
    /// <summary>
    /// Returns the value stored for a key, creating and storing it through a factory only when the
    /// key is missing. The two shorter overloads adapt to the key-taking overload.
    /// </summary>
    public static TValue ComputeIfAbsent<TKey, TValue>(this IDictionary<TKey, TValue> dict, TKey key)
        where TValue : new()
    {
        return ComputeIfAbsent(dict, key, x => new TValue());
    }

    public static TValue ComputeIfAbsent<TKey, TValue>(this IDictionary<TKey, TValue> dict,
        TKey key, Func<TValue> factory)
    {
        return ComputeIfAbsent(dict, key, x => factory());
    }

    public static TValue ComputeIfAbsent<TKey, TValue>(this IDictionary<TKey, TValue> dict,
        TKey key, Func<TKey, TValue> factory)
    {
        // An existing entry whose value is null is returned as null, and the factory is not
        // called.
        if (!dict.TryGetValue(key, out var o))
        {
            o = factory(key);
            dict[key] = o;
        }

        return o;
    }
}
