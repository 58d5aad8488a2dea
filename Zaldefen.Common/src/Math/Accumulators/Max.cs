namespace Zaldefen.Common.Math.Accumulators;

/// <summary>
/// Tracks the greatest input under a Comparison, with Count holding how many values have been seen.
/// Initial values are scanned in the constructor, later ones through either Accumulate overload.
/// The non-generic Max compares doubles with CompareTo.
/// </summary>
public class Max< T > : Accumulator< T >
{
    public Max( params T[] values ) : this( Comparer< T >.Default, values ) { }

    public Max( IEnumerable< T > values ) : this( Comparer< T >.Default, values ) { }

    public Max( IComparer< T > comparer, params T[] values ) : this( comparer, ( IEnumerable< T > ) values ) { }

    public Max( IComparer< T > comparer, IEnumerable< T > values ) : this( comparer.Compare, values ) { }

    public Max( Comparison< T > comparer, params T[] values ) : this( comparer, ( IEnumerable< T > ) values ) { }

    public Max( Comparison< T > comparer, IEnumerable< T > values ) : base( ( lhs, rhs ) => comparer( lhs, rhs ) == 0 )
    {
        comparator = comparer;
        T max = default;
        Count = 0;

        foreach ( var value in values )
        {
            // A Count of zero makes the first item win whatever the default seed is. Only a
            // strictly greater item replaces it, so the earliest of equal items stays. Example: 3,
            // 7, 5 gives 7 with Count 3.
            if ( Count == 0 || comparator( value, max ) > 0 )
                max = value;
            ++Count;
        }

        Value = max;
    }

    public override T Accumulate( T value )
    {
        if ( Count == 0 || comparator( value, Value ) > 0 )
            Value = value;
        ++Count;
        return Value;
    }

    public override T Accumulate< S >( IEnumerable< S > values )
    {
        // Works on a local and assigns Value once, so a batch raises at most one ValueChanged.
        var max = Value;
        foreach ( var value in values )
        {
            if ( Count == 0 || comparator( value, max ) > 0 )
                max = value;
            ++Count;
        }

        Value = max;

        return Value;
    }

    private readonly Comparison< T > comparator;
}

public class Max : Max< double >, IAccumulator
{
    public Max( params double[] values ) : base( Compare, values ) { }

    public Max( IEnumerable< double > values ) : base( Compare, values ) { }
}
