/*
 * Holds the live and final state of one test point in a lab meter run: its status text, started
 * and complete flags, phase selection, drive readings and a retest command. The testing state
 * writes into it through Running, Finished, Status and Copy, while bound views read the same
 * properties. Reset returns it to waiting. Retest hands TestIndex back to a callback supplied by
 * the owner, so the owner decides how that point is rerun.
 */
using Avalonia.Media;
using CommunityToolkit.Mvvm.Input;
using Tordenia.Zera;
using System.Windows.Input;
using Zaldefen.Common.Math;
using ObveDex.Model;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.Lab
{
    public class LabMeterTestResult : MeterTestData
    {
        private double _weight;
        public Color TimeRemainingColor
        {
            get => _timeRemainingColor;
            set => SetProperty(ref _timeRemainingColor, value);
        }
        private Color _timeRemainingColor;
        public DriveData DriveData { get; set; }
        /// <summary>
        /// Built once in the constructor; whether it can run comes from the owner's canRetest
        /// delegate.
        /// </summary>
        internal readonly IRelayCommand retestCommand;
        readonly Func<int, Task> retestFunc;
        public ICommand RetestCommand => retestCommand;
        /// <summary>
        /// Passed unchanged to the retest callback to say which test point to rerun.
        /// </summary>
        public int TestIndex { get; init; }
        #region private fields
        private string label;
        private PhaseSet phases;
        private string status;
        private double registration;
        private double phaseAdjustedCurrent;
        private bool isStarted;
        private bool isComplete;

        #endregion

        #region public properties
        public bool IsComplete
        {
            get => isComplete;
            set
            {
                SetProperty(ref isComplete, value);
            }
        }

        public bool IsStarted
        {
            get => isStarted;
            set
            {
                SetProperty(ref isStarted, value);
            }
        }

        public string Label
        {
            get => label;
            set
            {
                SetProperty(ref label, value);
            }
        }

        public PhaseSet Phases
        {
            get => phases;
            set
            {
                SetProperty(ref phases, value);
            }
        }

        public string Status
        {
            get => status;
            set
            {

                SetProperty(ref status, value);
            }
        }

        public double PhaseAdjustedCurrent
        {
            get => phaseAdjustedCurrent;
            set
            {
                SetProperty(ref phaseAdjustedCurrent, value);
            }
        }
        public double WeightValue
        {
            get => _weight;
            set
            {
                SetProperty(ref _weight, value);
            }
        }
        #endregion
        /// <summary>
        /// Picks the current figure that matches Phases: ISys for all three phases, one phase's
        /// magnitude for a single phase, or the mean of two magnitudes for a pair. For example, A|B
        /// with I1 = 5 A and I2 = 3 A gives 4 A. Any other combination, including no phases, falls
        /// through and returns 0.
        /// </summary>
        public double GetPhaseAdjust()
        {
            double adjust = 0;
            switch (Phases)
            {
                case PhaseSet.A | PhaseSet.B | PhaseSet.C:
                    return RmsValues.ISys;
                case PhaseSet.A:
                    return RmsValues.I1.Magnitude;
                case PhaseSet.B:
                    return RmsValues.I2.Magnitude;
                case PhaseSet.C:
                    return RmsValues.I3.Magnitude;
                case PhaseSet.A | PhaseSet.B:
                    return (RmsValues.I1.Magnitude + RmsValues.I2.Magnitude) / 2;
                case PhaseSet.A | PhaseSet.C:
                    return (RmsValues.I1.Magnitude + RmsValues.I3.Magnitude) / 2;
                case PhaseSet.B | PhaseSet.C:
                    return (RmsValues.I2.Magnitude + RmsValues.I3.Magnitude) / 2;
            }
            return adjust;

        }
        public LabMeterTestResult(Func<int, Task> retest, Func<bool> canRetest)
        {
            retestFunc = retest;
            retestCommand = new RelayCommand(Retest, canRetest);

        }

        /// <summary>
        /// async void lets this serve as a RelayCommand action, so the command returns before the
        /// retest finishes.
        /// </summary>
        private async void Retest()
        {
            await retestFunc(TestIndex);
        }

        /// <summary>
        /// Clears the base data first, then sets the waiting combination: neither started nor
        /// complete.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            Status = Strings.Lab_Waiting;
            IsComplete = false;
            IsStarted = false;
        }
        /// <summary>
        /// Running and Finished set both flags together: running means started but not complete,
        /// and finished means both.
        /// </summary>
        public void Running()
        {
            Status = Strings.Lab_Running;
            IsComplete = false;
            IsStarted = true;
        }
        public void Finished()
        {
            Status = Strings.Lab_Finished;
            IsComplete = true;
            IsStarted = true;
        }
    }
}
