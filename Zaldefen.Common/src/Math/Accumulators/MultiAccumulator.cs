namespace Zaldefen.Common.Math.Accumulators;

/// <summary>
/// Groups child accumulators that receive the same inputs. Register adds a child and hands it back,
/// so subclasses can keep a typed field. Each Accumulate overload and Reset forwards to every
/// registered child in registration order.
/// </summary>
public class MultiAccumulator< T >
{
    /// <summary>
    /// Reports the first registered child's Count, or 0 when no child is registered.
    /// </summary>
    public virtual int Count => children.FirstOrDefault()?.Count ?? 0;

    public virtual void Accumulate( T value )
    {
        foreach ( var child in children )
            child.Accumulate( value );
    }

    public virtual void Accumulate( params T[] values )
    {
        foreach ( var child in children )
            child.Accumulate( values );
    }

    /// <summary>
    /// The same sequence goes to each child, so it is enumerated once per child.
    /// </summary>
    public virtual void Accumulate< S >( IEnumerable< S > values ) where S : T
    {
        foreach ( var child in children )
            child.Accumulate( values );
    }

    public virtual void Reset()
    {
        foreach ( var child in children )
            child.Reset();
    }

    protected S Register< S >( S child ) where S : IAccumulator< T >
    {
        children.Add( child );
        return child;
    }

    protected S Nest< S >( S acc ) where S : IMultiAccumulator< T >
    {
        nested.Add( acc );
        return acc;
    }

    protected static int Compare< S >( S x, S y ) where S : IComparable< S > { return x.CompareTo( y ); }

    protected static bool Equality< S >( S x, S y ) where S : IEquatable< S > { return x.Equals( y ); }


    private readonly ICollection< IAccumulator< T > > children = new List< IAccumulator< T > >();

    private readonly ICollection< IMultiAccumulator< T > > nested = new List< IMultiAccumulator< T > >();
}
