/*
 * Abstract synchronous state base for this machine; its OnEnter override does nothing.
 */
using Zaldefen.Common.StateMachine;

namespace Zaldefen.Products.Tordenia.PmRemote.Lab.MeterTest.StateMachine
{
    public abstract class MeterTestBaseState : StateBase<LabMeterTestStateMachine>
    {
        public override void OnEnter(LabMeterTestStateMachine ctx)
        {

        }
    }
}
