using System.Collections;

namespace Zaldefen.Common.Math;

/// <summary>
/// Lazy sequence that starts again from start on each enumeration.
/// </summary>
public class Series< T > : IEnumerable< T >
{
    public Series( T start, Func< T, T > next, Predicate< T > getNext )
    {
        this.start = start;
        this.next = next;
        this.getNext = getNext;
    }

    public IEnumerator< T > GetEnumerator()
    {
        yield return start;
        var curr = start;
        // The predicate, tested on the item just yielded, decides whether another item follows. So
        // start is always yielded and the last item may fail the test: start 1, doubling, while
        // below 10 gives 1, 2, 4, 8, 16.
        while ( getNext( curr ) )
        {
            curr = next( curr );
            yield return curr;
        }
    }

    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

    private readonly Predicate< T > getNext;
    private readonly Func< T, T > next;
    private readonly T start;
}
