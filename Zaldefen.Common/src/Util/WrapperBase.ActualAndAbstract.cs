using System;

namespace Zaldefen.Common.Util;

public class WrapperBase<TActual, TAbstract>
    where TActual : TAbstract //constrains TImplementationType, assumes TAbstract and TImplementationType are not the same
{ //and allows for cross casting while maintaining a defined core interface
    private TActual implementation; //the backing implementation
    public EventHandler<TActual, TActual> ImplementationChanging; //event to say that the inner implementation is changing
    public EventHandler<TActual> ImplementationChanged;

    public TAbstract Implementation //public access to the inner implementation.
    {
        get => implementation;
    }

    public WrapperBase() : this(default(TActual)) { } //set a default value for variadic construction of arbitrary this types

    public WrapperBase(TActual impl)
    {
        implementation = impl;
    } //construct a wrapper around an actual object implementing TAbstract

    public bool SetImplementation(TActual impl) //set the current implementation and emit proper events
    {
        if (Equals(implementation, impl)) //if they're the same
            return false; //return false meaning nothing happened
        ImplementationChanging?.Invoke(this, implementation, impl); //possibly send an upcoming change notification
        implementation = impl; //set the current implementation to the provided one
        ImplementationChanged?.Invoke(this, implementation); //send that the change happened
        return true; //return true meaning that something changed.
    }
}
