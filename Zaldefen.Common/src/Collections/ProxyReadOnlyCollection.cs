/*
 * Read-only collection view whose contents are recomputed from DataSource by Locator on every
 * Count or enumeration, so it reflects the source's current state. Count enumerates the located
 * sequence each time it is read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Zaldefen.Common.Collections;

public class ProxyReadOnlyCollection<TData, TSource> : IReadOnlyCollection<TData>
{
    public TSource DataSource { get; }

    public Func<TSource, IEnumerable<TData>> Locator { get; }

    public int Count => Locator(DataSource).Count();

    public ProxyReadOnlyCollection(TSource source, Func<TSource, IEnumerable<TData>> expr)
    {
        DataSource = source;
        Locator = expr;
    }

    public IEnumerator<TData> GetEnumerator()
    {
        return Locator(DataSource).GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
