/*
 * Ends a run: on entry it stops the waveform generator, deactivates the socket board, marks the
 * view model complete and saves its data, then clears Run and force-stops the machine.
 */
using Tordenia.Vsw.Service;
using Zaldefen.Common.StateMachine;
using Zaldefen.Common.StateMachine.Async;
using ObveDex.Data.Entities.Tests.Setups;
using Zaldefen.Products.Tordenia.PmRemote.Extensions;
using Zaldefen.Products.Tordenia.PmRemote.Models;

namespace Zaldefen.Products.Tordenia.PmRemote.Lab.MeterTest.StateMachine.States
{
    public class LabTest_IdleState : AsyncStateBase<LabMeterTestStateMachine>
    {
        public override void AsyncOnEnter(LabMeterTestStateMachine ctx)
        {
            ctx.WFG_Provider.StopWFG();
            VswControlService.SetInactive();
            ctx.ViewModel.TestStatus = TestStatus.Complete;
            ctx.ViewModel.SaveData();
            // Run is cleared before ForceStop, and the machine's OnForceStop repeats the
            // safe-state shutdown.
            ctx.Run = false;
            ctx.ForceStop();
        }

        public override void AsyncOnExit(LabMeterTestStateMachine ctx)
        {
        }

        public override void AsyncOnStop(LabMeterTestStateMachine ctx)
        {
        }

        public override void AsyncOnUpdate(LabMeterTestStateMachine ctx)
        {
        }
    }
}
