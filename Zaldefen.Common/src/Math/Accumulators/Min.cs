namespace Zaldefen.Common.Math.Accumulators;

/// <summary>
/// Tracks the smallest input under a Comparison, with Count holding how many values have been seen.
/// Initial values are scanned in the constructor, later ones through either Accumulate overload.
/// The non-generic Min compares doubles with CompareTo.
/// </summary>
public class Min< T > : Accumulator< T >
{
    public Min( params T[] values ) : this( Comparer< T >.Default, values ) { }

    public Min( IEnumerable< T > values ) : this( Comparer< T >.Default, values ) { }

    public Min( IComparer< T > comparer, params T[] values ) : this( comparer, ( IEnumerable< T > ) values ) { }

    public Min( IComparer< T > comparer, IEnumerable< T > values ) : this( comparer.Compare, values ) { }

    public Min( Comparison< T > comparer, params T[] values ) : this( comparer, ( IEnumerable< T > ) values ) { }

    public Min( Comparison< T > comparer, IEnumerable< T > values ) : base( ( lhs, rhs ) => comparer( lhs, rhs ) == 0 )
    {
        comparator = comparer;
        T min = default;
        Count = 0;

        foreach ( var value in values )
        {
            // A Count of zero makes the first item win whatever the default seed is. Only a
            // strictly smaller item replaces it, so the earliest of equal items stays. Example: 3,
            // 7, 1 gives 1 with Count 3.
            if ( Count == 0 || comparator( value, min ) < 0 )
                min = value;
            ++Count;
        }

        Value = min;
    }

    public override T Accumulate( T value )
    {
        if ( Count == 0 || comparator( value, Value ) < 0 )
            Value = value;
        ++Count;
        return Value;
    }

    public override T Accumulate< S >( IEnumerable< S > values )
    {
        // Works on a local and assigns Value once, so a batch raises at most one ValueChanged.
        var min = Value;
        foreach ( var value in values )
        {
            if ( Count == 0 || comparator( value, min ) < 0 )
                min = value;
            ++Count;
        }

        Value = min;

        return Value;
    }

    private readonly Comparison< T > comparator;
}

public class Min : Min< double >, IAccumulator
{
    public Min( params double[] values ) : base( Compare, values ) { }

    public Min( IEnumerable< double > values ) : base( Compare, values ) { }
}
