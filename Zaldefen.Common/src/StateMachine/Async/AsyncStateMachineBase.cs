/*
 * Runs a state machine's update loop on a background task: StartStateMachine enters the starting
 * state, then calls OnUpdate on the current state every UpdateDeltaTimeMS milliseconds until Run
 * is false or the token is cancelled. SwapStateMutex keeps external SwapState calls from
 * interleaving with an update.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Zaldefen.Common.StateMachine.Async;

public class AsyncStateMachineBase<ContextType> : StateMachineBase<ContextType>
{
    public CancellationToken Token { get; set; }
    public Task StateMachineTask { get; set; }
    public CancellationTokenSource Source { get; set; } = new();

    public int UpdateDeltaTimeMS { get; set; } = 1000;

    public Mutex SwapStateMutex { get; set; } = new();

    public bool Run { get; set; } = true;

    public AsyncStateMachineBase()
    {
        Token = Source.Token;
    }

    public Task StartStateMachine()
    {
        CurrentState = StartingState;
        Run = true;
        if (CurrentState == null)
            throw new Exception("The Starting State was null!");
        // Copying the token ties this loop to its own source, so the new source Restart creates
        // cannot revive it.
        var token = Token;
        StateMachineTask = Task.Run(() =>
        {
            CurrentState.OnEnter(Context);
            while (Run && !token.IsCancellationRequested)
            {
                SwapStateMutex.WaitOne();
                try
                {
                    CurrentState.OnUpdate(Context);
                }
                finally
                {
                    SwapStateMutex.ReleaseMutex();
                }
                Thread.Sleep(UpdateDeltaTimeMS);
            }
        }, token);

        return StateMachineTask;
    }

    public bool WasForcedStop => Token.IsCancellationRequested;

    /// <summary>
    /// Exceptions from Cancel are swallowed so OnForceStop still runs.
    /// </summary>
    public void ForceStop()
    {
        try
        {
            Source.Cancel();
        }
        catch (Exception) { }
        finally { OnForceStop(); }
    }

    protected virtual void OnForceStop()
    { }

    public override void SwapState(StateBase<ContextType> toSwapTo)
    {
        SwapStateMutex.WaitOne();
        base.SwapState(toSwapTo);
        SwapStateMutex.ReleaseMutex();
    }

    /// <summary>
    /// Skips the mutex, for swaps made from within OnUpdate while the loop already holds it.
    /// </summary>
    public void SwapStateInUpdate(StateBase<ContextType> toSwapTo)
    {
        base.SwapState(toSwapTo);
    }

    public void Restart()
    {
        ForceStop();
        Reset();

        // A fresh source is needed because a cancelled one stays cancelled; without it
        // WasForcedStop would stay true and the new loop would exit at once.
        Source = new();
        Token = Source.Token;
        StartStateMachine();
    }
}
