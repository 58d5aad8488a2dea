namespace Zaldefen.Common.Math.Accumulators;

/// <summary>
/// Tracks the smallest and largest input at the same time by registering a Min and a Max child with
/// the multi-accumulator base, which forwards every Accumulate and Reset call to both. Every
/// constructor funnels into the Comparison-based one. The non-generic version compares doubles with
/// CompareTo.
/// </summary>
public class BoundaryValueFinder< T > : MultiAccumulator< T >
{
    public event EventHandler< T > MinChanged;

    public event EventHandler< T > MaxChanged;

    public BoundaryValueFinder( params T[] values ) : this( Comparer< T >.Default, values ) { }

    public BoundaryValueFinder( IEnumerable< T > values ) : this( Comparer< T >.Default, values ) { }

    public BoundaryValueFinder( IComparer< T > comparer, params T[] values ) : this( comparer, ( IEnumerable< T > ) values ) { }

    public BoundaryValueFinder( IComparer< T > comparer, IEnumerable< T > values ) : this( comparer.Compare, values ) { }

    public BoundaryValueFinder( Comparison< T > comparer, params T[] values ) : this( comparer, ( IEnumerable< T > ) values ) { }

    /// <summary>
    /// The same sequence is handed to both children, so it is enumerated twice and must yield the
    /// same items each time. Each child's ValueChanged is re-raised as MinChanged or MaxChanged,
    /// with this finder as sender.
    /// </summary>
    public BoundaryValueFinder( Comparison< T > comparer, IEnumerable< T > values )
    {
        min = Register( new Min< T >( comparer, values ) );
        min.ValueChanged += ( _, x ) => MinChanged?.Invoke( this, x );

        max = Register( new Max< T >( comparer, values ) );
        max.ValueChanged += ( _, x ) => MaxChanged?.Invoke( this, x );
    }

    public T Min => min.Value;

    public T Max => max.Value;

    private readonly Min< T > min;
    private readonly Max< T > max;
}

public class BoundaryValueFinder : BoundaryValueFinder< double >, IMultiAccumulator
{
    public BoundaryValueFinder( params double[] values ) : base( Compare, values ) { }

    public BoundaryValueFinder( IEnumerable< double > values ) : base( Compare, values ) { }
}
