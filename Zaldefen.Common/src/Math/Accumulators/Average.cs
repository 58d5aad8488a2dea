namespace Zaldefen.Common.Math.Accumulators;

/// <summary>
/// Keeps a running mean with caller-supplied add and divide delegates: Total holds the sum, Count
/// the number of inputs and Value their quotient. The non-generic Average plugs in double addition
/// and division.
/// </summary>
public class Average< T > : Accumulator< T >
{
    public Average( Func< T, T, T > add, Func< T, int, T > divide )
    {
        this.add = add;
        this.divide = divide;
    }

    public Average( IEqualityComparer<T> equals, Func<T, T, T> add, Func<T, int, T> divide ) : base(equals)
    {
        this.add    = add;
        this.divide = divide;
    }

    public Average( Func< T, T, bool > equals, Func< T, T, T > add, Func< T, int, T > divide ) : base( equals )
    {
        this.add = add;
        this.divide = divide;
    }

    public T Total { get; private set; }

    public override T Accumulate( T value )
    {
        // The first input (Count of zero) seeds Value and Total directly instead of being added to
        // the default Total. Example for 2, 4, 9: Value goes to 2, then 6/2 = 3, then 15/3 = 5.
        switch ( Count )
        {
            case > 0:
                Total = add( Total, value );
                ++Count;
                Value = divide( Total, Count );
                break;
            default:
                Value = value;
                Total = value;
                Count = 1;
                break;
        }

        return Value;
    }

    /// <summary>
    /// Adds every item first and divides once, so a batch raises at most one ValueChanged. Sums
    /// start from the current Total, which is default when nothing has been accumulated.
    /// </summary>
    public override T Accumulate< S >( IEnumerable< S > values )
    {
        foreach ( var value in values )
        {
            Total = add( Total, value );
            ++Count;
        }

        Value = divide( Total, Count );
        return Value;
    }
    
    public override void Reset() { base.Reset(); Total = default; }

    private readonly Func< T, T, T > add;
    private readonly Func< T, int, T > divide;
}

public class Average : Average< double >, IAccumulator
{
    public Average() : base( Addition, Division ) { }

    protected internal static double Addition( double x, double y ) { return x + y; }

    protected internal static double Division( double x, int y ) { return x / y; }
}
