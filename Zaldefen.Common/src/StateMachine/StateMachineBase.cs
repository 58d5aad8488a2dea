namespace Zaldefen.Common.StateMachine;

public class StateMachineBase<ContextType>
{
    public ContextType Context { get; set; } //the context object that represents the device or object being worked with
    public StateBase<ContextType> CurrentState { get; set; } //The current state
    public StateBase<ContextType> StartingState { get; set; } //The state the machine starts in when Start() is called.

    public virtual void SwapState(StateBase<ContextType> toSwapTo)
    {
        //exits the current state and swaps it to the next one. 
        //calls the entry and exit events in the states as necessary. 
        CurrentState.OnExit(Context);
        CurrentState = toSwapTo;
        CurrentState.OnEnter(Context);
    }

    public virtual void Update()
    {
        // for the simple case this calls the state's OnUpdate method without the possibility of the state machine being stopped.
        CurrentState.OnUpdate(Context);
    }

    public virtual void Reset()
    {
        //Reset to the starting state.
        CurrentState = StartingState;
    }
}
