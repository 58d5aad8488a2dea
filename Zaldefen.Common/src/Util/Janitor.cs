using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;

namespace Zaldefen.Common.Util
{
    /// <summary>
    /// <para>A factory of IDisposables that itself implements IDisposable. Janitor manages the lifetime of the
    /// instances it creates by calling IDisposable::Dispose on them in reverse order to how they were
    /// created.</para>
    /// Use Janitor to breakup disposable concerns as it will help keep a clean code base.
    /// <para>
    /// Janitor satisfies the Dependency Injection use case, fitting DI concepts for IDisposable.
    /// However, it can be used wherever it's helpful to break scopes into smaller IDesposable chunks.
    /// </para>
    /// </summary>
    /// <example>
    ///         public void Run()
    ///         {
    ///             using (var janitor = new Janitor())
    ///             {
    ///                 // anything else you want to dispose before the cleaners are disposed should go here...
    ///                 // `using`s here
    ///                 // etc...
    ///
    ///                 var cleaners = Cleaners.InjectCleaners(janitor);  // inject janitor here
    ///                                                                        // use disposables!!!
    ///             }// all disposables associated with janitor are disposed in reverse order of their creation
    ///         }
    /// </example>
    public sealed class Janitor : IDisposable
    {
        /// <summary>
        /// A stack, so enumerating it yields the most recently added item first. That order gives
        /// disposal in reverse order of addition.
        /// </summary>
        private readonly Stack<IDisposable> disposables = new Stack<IDisposable>();

        /// <summary>
        /// Adds an IDisposable to this object such that it will be automatically disposed when this object is disposed.
        /// </summary>
        /// <param name="first">The IDisposable instance to be added, cannot be null.</param>
        /// <param name="second">The IDisposable instance to be added, cannot be null.</param>
        /// <exception cref="ObjectDisposedException">Thrown if this object has already had its Dispose method called.</exception>
        public void Add(IDisposable first, IDisposable second)
        {
            CheckDisposed();
            Add(first);
            Add(second);
        }

        /// <summary>
        /// Adds an IDisposable to this object such that it will be automatically disposed when this object is disposed.
        /// </summary>
        /// <param name="first">The IDisposable instance to be added, cannot be null.</param>
        /// <param name="second">The IDisposable instance to be added, cannot be null.</param>
        /// <param name="rest">The remaining params cannot be null.</param>
        /// <exception cref="ObjectDisposedException">Thrown if this object has already had its Dispose method called.</exception>
        public void Add(IDisposable first, IDisposable second, params IDisposable[] rest)
        {
            CheckDisposed();
            Add(first);
            Add(second);
            foreach (IDisposable i in rest)
            {
                Add(i);
            }
        }

        /// <summary>
        /// Adds an IDisposable to this object such that it will be automatically disposed when this object is disposed.
        /// </summary>
        /// <typeparam name="T">Type of disposable being added</typeparam>
        /// <param name="item">The IDisposable instance to be added, cannot be null.</param>
        /// <returns>Returns the IDisposable that was passed in to facilitate inlining.</returns>
        /// <exception cref="ObjectDisposedException">Thrown if this object has already had its Dispose method called.</exception>
        public T Add<T>(T item) where T : IDisposable
        {
            CheckDisposed();
            // Null is not rejected here. A null item causes a NullReferenceException during
            // Dispose, which is collected with the other exceptions.
            disposables.Push(item);
            return item;
        }

        /// <summary>
        /// You can pass in an IEnumerable<IDisposable>, will iterate & add them all individually to the Janitor.
        /// </summary>
        /// <typeparam name="S">Enumerable detected!</typeparam>
        /// <typeparam name="T">Disposal parameters detected!</typeparam>
        /// <param name="items">The set of IDisposables being added. </param>
        /// <returns>The set of IDisposables that were passed in to facilitate inlining.</returns>
        public S Add<S, T>(S items) where S : IEnumerable<T>
            where T : IDisposable
        {
            CheckDisposed();
            foreach (T item in items)
            {
                Add(item);
            }
            return items;
        }

        /// <summary>
        /// Creates a new instance of type T where T implements IDisposable, adds the newly created instance as if 
        /// passed to the Add method (as discussed above) and returns the newly created instance. T must have a 
        /// parameterless constructor.
        /// </summary>
        /// <typeparam name="T">The type of the object to create, which must have a parameterless constructor and 
        /// implement IDisposable.</typeparam>
        /// <returns>A new instance of type T.</returns>
        public T New<T>() where T : IDisposable, new()
        {
            CheckDisposed();
            return Add(new T());
        }

        private void CheckDisposed()
        {
            if (disposedValue)
            {
                throw new ObjectDisposedException("disposables");
            }
        }

        /// <summary>
        /// Disposes all of the IDisposable instances in the order reverse to how they were passed to Add.
        /// </summary>
        public void Dispose()
        {
            if (!disposedValue)
            {
                List<ExceptionDispatchInfo> exceptions = new List<ExceptionDispatchInfo>();
                // Every item's Dispose is attempted, even if earlier items throw. The stack is not
                // cleared, but the disposed flag stops a second pass.
                foreach (IDisposable disposable in disposables)
                {
                    try
                    {
                        disposable.Dispose();
                    }
                    catch (Exception ex)
                    {
                        exceptions.Add(ExceptionDispatchInfo.Capture(ex));
                    }
                }

                // Set before anything is rethrown, so a failed Dispose still leaves the Janitor
                // marked disposed.
                disposedValue = true;
                switch (exceptions.Count)
                {
                    case 0:
                        break;
                    case 1:
                        // A single failure is rethrown with its original stack trace. Several
                        // failures are wrapped in an AggregateException.
                        exceptions[0].Throw();
                        break;
                    default:
                        throw new AggregateException(exceptions.Select(x => x.SourceException));
                }
            }
        }

        #region IDisposable Support
        private bool disposedValue = false; // To detect redundant calls

        #endregion
    }
}
