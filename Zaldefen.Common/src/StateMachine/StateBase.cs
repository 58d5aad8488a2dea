namespace Zaldefen.Common.StateMachine;

public abstract class StateBase<Context>
{
    public abstract void OnEnter(Context ctx); //sets up and does any work required on entering the state

    public abstract void OnExit(Context ctx); //tears down the active state and does a cleanup

    public abstract void OnUpdate(Context ctx); //called on a state machine update.

    public abstract void OnStop(Context ctx); //called in the event of a force stop. 
}
