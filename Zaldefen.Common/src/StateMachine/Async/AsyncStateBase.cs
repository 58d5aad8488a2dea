namespace Zaldefen.Common.StateMachine.Async;

public abstract class AsyncStateBase<ContextType> : StateBase<ContextType>
    where ContextType : AsyncStateMachineBase<ContextType>
{
    /// <summary>
    /// An abstract method for handling state entry that passes in the context
    /// </summary>
    public abstract void AsyncOnEnter(ContextType ctx);

    /// <summary>
    /// An abstract method for handling state exit that passes in the context
    /// </summary>
    public abstract void AsyncOnExit(ContextType ctx);

    /// <summary>
    /// An abstract method for handling state stop that passes in the context
    /// </summary>
    public abstract void AsyncOnStop(ContextType ctx);

    /// <summary>
    /// An abstract method for handling state update that passes in the context
    /// </summary>
    public abstract void AsyncOnUpdate(ContextType ctx);

    public override void OnEnter(ContextType ctx)
    {
        if (!ctx.WasForcedStop)
            AsyncOnEnter(ctx);
    }

    public override void OnExit(ContextType ctx)
    {
        if (!ctx.WasForcedStop)
            AsyncOnExit(ctx);
    }

    public override void OnStop(ContextType ctx)
    {
        if (ctx.Token.IsCancellationRequested)
            AsyncOnStop(ctx);
    }

    public override void OnUpdate(ContextType ctx)
    {
        if (!ctx.WasForcedStop)
            AsyncOnUpdate(ctx);
    }
}
