/*
 * Multi-valued dictionary backed by a Dictionary, with a List holding each key's values.
 */
using System.Collections.Generic;

namespace Zaldefen.Common.Collections;

public class ListValuedDictionary<TKey, TValue>
    : BaseMultiValuedDictionary<TKey, TValue, Dictionary<TKey, ICollection<TValue>>, List<TValue>>
{
}
