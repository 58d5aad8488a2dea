/*
 * Base for running aggregates. Subclasses fold each input in through the abstract single-value
 * Accumulate, keep Count up to date themselves, and publish results through the protected Value
 * setter. That setter stores the value and raises ValueChanged only when the injected equality
 * delegate reports a difference. The params overload forwards to the generic sequence overload,
 * which by default feeds items in one at a time. The non-generic Accumulator fixes T to double
 * with IEquatable equality.
 */
namespace Zaldefen.Common.Math.Accumulators;

public abstract class Accumulator< T > : IAccumulator< T >
{
    public abstract T Accumulate( T value );

    public int Count { get; protected set; }

    public virtual T Value
    {
        get => value;
        protected set
        {
            // Values the constructor's delegate calls equal are dropped without an event, so
            // listeners see one notification per real change. With a comparison-based delegate,
            // values that compare as 0 count as unchanged.
            if ( equals( value, this.value ) )
                return;
            this.value = value;
            NotifyValueChanged( value );
        }
    }

    public Accumulator() : this( EqualityComparer< T >.Default ) { }

    public Accumulator( IEqualityComparer< T > equals ) : this( equals.Equals ) { }

    public Accumulator( Func< T, T, bool > equals )
    {
        value = default!;
        this.equals = equals;
    }

    public virtual T Accumulate( params T[] values )
    {
        // Calls the virtual sequence overload, so a subclass's batch override also serves params
        // calls.
        Accumulate< T >( values );
        return Value;
    }

    public event EventHandler< T > ValueChanged;

    public virtual T Accumulate< S >( IEnumerable< S > values ) where S : T
    {
        foreach ( var value in values )
            Accumulate( value );
        return Value;
    }

    public virtual void Reset()
    {
        // Assigning default goes through the setter, so listeners get a ValueChanged unless the
        // value already equals default.
        Value = default;
        Count = 0;
    }

    private void NotifyValueChanged( T value ) { ValueChanged?.Invoke( this, value ); }

    public static implicit operator T( Accumulator< T > func ) { return func.value; }

    protected static int Compare< S >( S x, S y ) where S : IComparable< S > { return x.CompareTo( y ); }

    protected static bool Equality< S >( S x, S y ) where S : IEquatable< S > { return x.Equals( y ); }

    protected readonly Func< T, T, bool > equals;

    private T value;
}

public abstract class Accumulator : Accumulator< double >, IAccumulator
{
    public Accumulator() : base( Equality< double > ) { }
}
