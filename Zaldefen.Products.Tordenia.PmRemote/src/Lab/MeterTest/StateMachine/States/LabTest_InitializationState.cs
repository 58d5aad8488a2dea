/*
 * Prepares the socket board for a run by activating and checking it, setting the meter form from
 * the selected meter and then handing off to the testing state.
 */
using Tordenia.Vsw.Service;
using Zaldefen.Common.StateMachine;
using Zaldefen.Common.StateMachine.Async;
using ObveDex.Data.Entities.Sites.Components;

namespace Zaldefen.Products.Tordenia.PmRemote.Lab.MeterTest.StateMachine.States
{
    public class LabTest_InitializationState : AsyncStateBase<LabMeterTestStateMachine>
    {

        public override void AsyncOnEnter(LabMeterTestStateMachine ctx)
        {
            // Navigation stays blocked while the board is activated and checked; if the check
            // throws, CanNavigateOut stays false.
            ctx.ViewModel.CanNavigateOut = false;
            VswControlService.SetActive();
            LabMeterTestStateMachine.LabTestErrorResult saftyResult = ctx.SaftyCheck();
            if (saftyResult != null)
            {
                throw new Exception(saftyResult.FormErrorMessage());
            }
            // Reached only when SaftyCheck returned null.
            VswControlService.SetMeterform(ctx.SelectedMeter.LatestVersion.MeterForm.LabelName, "");
            ctx.ViewModel.CanNavigateOut = true;
            // The next state is always testing; no pulse test starts here.
            ctx.SwapState(ctx.TestingState);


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
