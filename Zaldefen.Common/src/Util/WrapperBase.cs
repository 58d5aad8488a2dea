namespace Zaldefen.Common.Util
{
    /// <summary>
	/// INTERNAL ONLY
	/// The wrapper base class provides a simple MITM class that can be used to mock out other classes.
	/// This class defines your typical GetHashCode, Equals and ToString methods by forwarding calls to the
	/// internal implementation. It also has an implicit bool operator and == method that check to determine if the
	/// internal implementation is default(T) returning false if it is.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class WrapperBase<T> : WrapperBase<T, T>
    {
        public WrapperBase() : base() { }

        /// <summary>
        /// Passes the value straight on as both the actual and the abstract type.
        /// </summary>
        public WrapperBase( T impl ) : base( impl ) { }
    }
}
