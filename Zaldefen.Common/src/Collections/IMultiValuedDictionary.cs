/*
 * A dictionary that maps each key to a collection of values; as a collection it holds one
 * key/value pair per value.
 */
namespace Zaldefen.Common.Collections;

public interface IMultiValuedDictionary<TKey, TValue> : ICollection<KeyValuePair<TKey, TValue>>
{
    ICollection<TValue> this[TKey key] { get; }

    int KeyCount { get; }

    void Add(TKey key, TValue value);

    void Clear(TKey key);

    bool Contains(TKey key);

    bool Contains(TKey key, TValue value);

    bool Remove(TKey key);

    bool Remove(TKey key, TValue value);

    bool TryGetValue(TKey key, out ICollection<TValue> value);
}
