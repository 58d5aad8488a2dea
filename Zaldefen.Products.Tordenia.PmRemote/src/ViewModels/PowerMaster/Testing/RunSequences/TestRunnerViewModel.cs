/*
 * Base for runners that move through a test sequence by shifting focus between child view models.
 * The non-generic class holds the shared services, the master test record, the integrated-test
 * flag and the running-state notification. The generic class ties running state to whether a
 * screen of type T has focus, and it provides the probe-connect step. A subclass calls
 * ShowProbeConnectScreen from RunTestSequence, handles its Confirmed event to continue, and
 * supplies the probe detector.
 */
using CommunityToolkit.Mvvm.Input;
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Input;
using Zaldefen.Mvvm.Services;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.Entities.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Supplemental;
using Strings = Zaldefen.Products.Tordenia.PmRemote.Properties.Strings;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Testing.RunSequences
{
    public abstract class TestRunnerViewModel : SequenceableViewModel
    {
        protected readonly IViewModelLocator vmLocator;

        protected readonly IDialogService dialogService;

        private OpenMasterTestRecord masterTestRecord;

        /// <summary>
        /// When set, a cancel from the focused child is passed up to the base handling; otherwise
        /// only focus is cleared.
        /// </summary>
        private bool isIntegratedTest;

        /// <summary>
        /// The command behind RunTestCommand; RaiseNavigationChange refreshes it.
        /// </summary>
        protected IRelayCommand startTestCommand;

        public TestRunnerViewModel(IViewModelLocator vmLocator, IDialogService dialogService)
        {
            (this.vmLocator, this.dialogService) = (vmLocator, dialogService);
            // Start runs the sequence while CanStartTest allows it; Back releases focus to the
            // screen that opened this runner.
            RunTestCommand = startTestCommand = new AsyncRelayCommand(RunTestSequence, CanStartTest);
            ReleaseFocusCommand = new RelayCommand(RaiseReleaseFocus, CanReleaseFocus);
        }


        /// <summary>
        /// An event which is raised as-is when the IsRunningTest property
        /// has changed.
        /// </summary>
        public event EventHandler<bool> IsRunningTestChanged;




        /// <summary>
        /// Invoked by the runner to run the full test sequence.
        /// </summary>
        public abstract Task RunTestSequence();



        /// <summary>
        /// A command that triggers the test process.
        /// </summary>
        public ICommand RunTestCommand { get; }


        /// <summary>
        /// Specifies if a command is capable of releasing in control
        /// to a subsequent screen.
        /// </summary>
        public override ICommand ReleaseFocusCommand { get; }

        /// <summary>
        /// Specifies whether the test runner is currently running a test.
        /// </summary>
        public abstract bool IsRunningTest { get; }

        public OpenMasterTestRecord MasterTestRecord
        {
            get => masterTestRecord;
            private set
            {
                // The hook runs only when the record actually changes, not when the same instance
                // is set again.
                if (SetProperty(ref masterTestRecord, value))
                    OnMasterTestRecordChange(masterTestRecord);
            }
        }

        public bool IsIntegratedTest
        {
            get => isIntegratedTest;
            set => SetProperty(ref isIntegratedTest, value);
        }

        public void SetMasterTestRecord(OpenMasterTestRecord mtr) => MasterTestRecord = mtr;


        /// <summary>
        /// Called after setting the MasterTestRecord.
        /// </summary>
        /// <param name="mtr"></param>
        protected virtual void OnMasterTestRecordChange(OpenMasterTestRecord mtr)
        { }





        /// <summary>
        /// Default sets true for the virtual base implementation.
        /// </summary>
        /// <returns>True if the test is able to start, false otherwise.</returns>
        protected virtual bool CanStartTest()
            => true;



        /// <summary>
        /// Refreshes the start command, and also ReleaseFocusCommand when it is a relay command;
        /// other ICommand types are left alone.
        /// </summary>
        protected virtual void RaiseNavigationChange()
        {
            startTestCommand.NotifyCanExecuteChanged();
            if (ReleaseFocusCommand is IRelayCommand cmd)
                cmd.NotifyCanExecuteChanged();
        }




        /// <summary>
        /// IsRunningTest is computed, so this call is how listeners and bindings learn that it
        /// changed. The event fires first, with the current value.
        /// </summary>
        protected void OnIsRunningTestChanged()
        {
            IsRunningTestChanged?.Invoke(this, IsRunningTest);
            OnPropertyChanged(nameof(IsRunningTest));
        }
        
        
        
        /// <summary>
        /// Cancels from screens that do not hold focus are ignored entirely.
        /// </summary>
        protected override void PassthruRaise_RaiseNavigateCancel<E>(object obj, E args)
        {
            if (!CheckFocus(obj))
                return;
            if (isIntegratedTest)
                base.PassthruRaise_RaiseNavigateCancel<E>(obj, args);
            else
                ClearFocus();
        }
    }


    public abstract class TestRunnerViewModel<T> : TestRunnerViewModel where T : TestBaseViewModel
    {
        public TestRunnerViewModel(IViewModelLocator vmLocator, IDialogService dialogService) : base(vmLocator, dialogService)
        {
            // IsRunningTest depends on which view model has focus, so every focus change
            // re-announces it, even when the value is the same.
            FocusChanged += (_, __) => OnIsRunningTestChanged();
        }



        /// <summary>
        /// Determines whether the current active view model is T, otherwise false.
        /// </summary>
        public override bool IsRunningTest => CheckFocusType<T>();




        protected virtual async Task ShowProbeConnectScreen()
        {
            // A new probe-connect screen is built on each call. It passes a null site description
            // when no master test record is set.
            var model = new ProbeConnectViewModel(GetProbeChannelDetector());
            model.LoadSite(MasterTestRecord?.SiteVersion.ServiceDescription);

            // Handlers are attached before the scan starts so that a confirm or cancel raised
            // during it is not lost.
            model.Confirmed += ProbeConnectScreen_NavigateForward;
            model.Canceled += PassthruRaise_RaiseNavigateCancel;

            try
            {
                // The scan is started before focus moves, so the screen is visible while scanning.
                // A scan error is only traced, and the probe screen keeps focus.
                var rs = model.RescanAsync();
                SetFocus(model);
                await rs;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }
        }

        /// <summary>
        /// Resolves a new test screen of type T and hands it the master test record, when one is
        /// set; runners override it to pass their settings on. The screen's Continue and Cancel
        /// end the runner (its NavigateForward goes to the selection or the next integrated test).
        /// </summary>
        protected virtual T GetTestViewModel()
        {
            var vm = vmLocator.ResolveViewModel<T>();
            if (MasterTestRecord != null)
                vm.SetMasterTestRecord(MasterTestRecord);
            vm.NavigateForward += Passthru_RaiseNavigateForward;
            vm.NavigateCancel += PassthruRaise_RaiseNavigateCancel;
            return vm;
        }

        /// <summary>
        /// Runners that show the probe-connect screen override this and the detector below.
        /// </summary>
        protected virtual void ProbeConnectScreen_NavigateForward(object sender, IProbeChannelList e)
        { }


        protected virtual Func<IProbeChannelList> GetProbeChannelDetector() => null;
    }
}
