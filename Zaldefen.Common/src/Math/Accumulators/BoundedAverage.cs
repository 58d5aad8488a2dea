namespace Zaldefen.Common.Math.Accumulators;

/// <summary>
/// Adds a running Average to the min and max tracking, so each accumulated value updates all three.
/// The base is built with no initial values, so every child starts empty.
/// </summary>
public class BoundedAverage< T > : BoundaryValueFinder< T >
{
    public BoundedAverage( Func< T, T, T > add, Func< T, int, T > divide )
     :  this( Comparer< T >.Default, add, divide ) { }

    public BoundedAverage( IComparer< T > comp, Func< T, T, T > add, Func< T, int, T > divide )
     :  this( comp.Compare, add, divide ) { }

    public BoundedAverage( Comparison< T > comp, Func< T, T, T > add, Func< T, int, T > divide ) : base( comp )
    {
        // The average treats two values as equal when the comparison returns 0, matching the min
        // and max children.
        average = Register( new Average< T >( ( x, y ) => comp( x, y ) == 0, add, divide ) );
    }

    public T Average => average.Value;

    private readonly Average< T > average;
}

public class BoundedAverage : BoundedAverage< double >, IMultiAccumulator
{
    public BoundedAverage() : base( Compare, ( x, y ) => x + y, ( x, y ) => x / y ) { }
}
