/*
 * Maps each key to a collection of values. The containers live in a backing dictionary passed in
 * by the subclass and are created through CreateContainer the first time a value is added under a
 * key. TryGetValue and Contains(key) treat a key with an empty container as absent, but the
 * indexer and KeyCount still see that key. Enumeration, CopyTo and Count flatten the containers
 * into key/value pairs. The four-parameter subclass supplies both the dictionary and the container
 * types through their parameterless constructors.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Zaldefen.Common.Collections;

public abstract class BaseMultiValuedDictionary<TKey, TValue> : IMultiValuedDictionary<TKey, TValue>
{
    protected readonly IDictionary<TKey, ICollection<TValue>> dict;

    protected abstract ICollection<TValue> CreateContainer();

    public ICollection<TValue> this[TKey key] => dict[key];

    public int KeyCount => dict.Count;

    /// <summary>
    /// Walks every container on each call, so keys holding 2 and 3 values give 5.
    /// </summary>
    public int Count => dict.Values.Select(x => x.Count).Sum();

    public bool IsReadOnly { get; protected set; }

    protected BaseMultiValuedDictionary(IDictionary<TKey, ICollection<TValue>> dict)
    {
        this.dict = dict;
    }

    public void Add(TKey key, TValue value)
    {
        // The check goes through TryGetValue rather than dict, so a key whose container was
        // emptied gets a fresh container that replaces the old one. KeyCount stays the same in
        // that case.
        if (!TryGetValue(key, out var c))
        {
            c = CreateContainer();
            dict[key] = c;
        }

        c.Add(value);
    }

    public void Add(KeyValuePair<TKey, TValue> item)
    {
        Add(item.Key, item.Value);
    }

    public void Clear()
    {
        dict.Clear();
    }

    /// <summary>
    /// Empties the key's container but keeps the key, so KeyCount still counts it while
    /// Contains(key) returns false.
    /// </summary>
    public void Clear(TKey key)
    {
        if (dict.TryGetValue(key, out var c))
        {
            c.Clear();
        }
    }

    public bool Contains(TKey key)
    {
        if (dict.TryGetValue(key, out var c))
        {
            return c.Count > 0;
        }

        return false;
    }

    public bool Contains(KeyValuePair<TKey, TValue> item)
    {
        return Contains(item.Key, item.Value);
    }

    public bool Contains(TKey key, TValue value)
    {
        if (dict.TryGetValue(key, out var c))
        {
            return c.Contains(value);
        }

        return false;
    }

    public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
    {
        foreach (var pair in dict)
        {
            foreach (var item in pair.Value)
            {
                yield return new KeyValuePair<TKey, TValue>(pair.Key, item);
            }
        }
    }

    public bool Remove(TKey key)
    {
        return dict.Remove(key);
    }

    public bool Remove(KeyValuePair<TKey, TValue> item)
    {
        return Remove(item.Key, item.Value);
    }

    /// <summary>
    /// Removing the last value leaves an empty container under the key rather than removing the
    /// key.
    /// </summary>
    public bool Remove(TKey key, TValue value)
    {
        if (TryGetValue(key, out var c))
        {
            return c.Remove(value);
        }

        return false;
    }

    public bool TryGetValue(TKey key, out ICollection<TValue> value)
    {
        if (dict.TryGetValue(key, out value))
        {
            if (value.Count > 0)
            {
                return true;
            }
        }

        // Out value is null on false, even when the key exists with an empty container.
        value = null;
        return false;
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    /// <summary>
    /// Writes the flattened pairs in enumeration order, starting at arrayIndex.
    /// </summary>
    public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
    {
        foreach (var item in this)
        {
            array[arrayIndex] = item;
            arrayIndex++;
        }
    }
}

public class BaseMultiValuedDictionary<TKey, TValue, TDict, TContainer> : BaseMultiValuedDictionary<TKey, TValue>
    where TDict : IDictionary<TKey, ICollection<TValue>>, new()
    where TContainer : ICollection<TValue>, new()
{
    public BaseMultiValuedDictionary()
        : base(new TDict())
    {
    }

    protected override ICollection<TValue> CreateContainer()
    {
        return new TContainer();
    }
}
