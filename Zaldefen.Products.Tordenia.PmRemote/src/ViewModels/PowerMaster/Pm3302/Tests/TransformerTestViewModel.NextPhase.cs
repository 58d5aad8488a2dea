/*
 * The other half of TransformerTestViewModel: the step of a sequential run, and of a simultaneous
 * one after its phase A. TestNextPhaseCommand tests the next phase of TestPhases in order (in a
 * sequential run the operator is asked to move the probe first); after the last one the test is
 * complete. ResetValues starts again at the first phase.
 */
using System.Threading.Tasks;
using Zaldefen.Products.Tordenia.PmRemote.Models;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests
{
    public abstract partial class TransformerTestViewModel
    {
        private int nextPhase;

        private async Task TestNextPhaseAsync()
        {
            try
            {
                await TestPhaseAsync(TestPhases[nextPhase]);
            }
            catch
            {
                // As for the retest commands: TestPhaseAsync has set the Error status.
                return;
            }
            nextPhase++;
            if (nextPhase >= TestPhases.Count)
                TestStatus = TestStatus.Complete;
            testNextPhaseCommand.NotifyCanExecuteChanged();
        }

        private bool CanTestNextPhase()
            => nextPhase < TestPhases.Count && TestStatus != TestStatus.InProgress;
    }
}
