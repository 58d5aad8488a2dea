/*
 * Provides the shared lifecycle for one test screen, where a status value decides which commands
 * and navigation moves are enabled and subclasses supply the actual run and stop work.
 * RedoTestCommand runs RedoTestAsync, which calls StartTestAsync (ResetValues, then the subclass's
 * RunTestAsync) in a loop that can retry after a failure. ExitTestCommand takes the matching path
 * through ExitTestAsync and DoExitAsync. Each change of TestStatus raises IsRunning and, on the UI
 * thread, re-evaluates navigation and every command registered for refresh.
 */
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Input;
using Zaldefen.Avalonia.Util;
using Zaldefen.Common.Net.SimpleIpc;
using Zaldefen.Mvvm.Services;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Models;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Testing
{
    /// <summary>
    /// An abstract base class for a specific test viewmodel.
    /// </summary>
    public abstract class TestBaseViewModel : SequenceableViewModel
    {
        /// <summary>
        /// Commands whose CanExecute depends on TestStatus. Because this is a HashSet, registering
        /// the same command twice still refreshes it only once.
        /// </summary>
        private readonly HashSet<IRelayCommand> refreshOnStatusChange = new HashSet<IRelayCommand>();

        /// <summary>
        /// A database context instance reference.
        /// </summary>
        protected readonly TordeniaDbContext dbCtx;

        /// <summary>
        /// A dialog service instance reference.
        /// </summary>
        protected readonly IDialogService dialogProvider;

        private readonly RelayCommand redoTestCommand;

        private readonly RelayCommand exitTestCommand;

        private TestStatus testStatus;

        private OpenMasterTestRecord masterTestRecord;

        public TestBaseViewModel(TordeniaDbContext dbCtx, IDialogService dialogProvider)
        {
            // Add returns the context it is given, so the field and the disposables collection
            // hold the same instance, and the view model takes ownership of it.
            this.dbCtx = disposables.Add(dbCtx);
            this.dialogProvider = dialogProvider;

            // The CanExecute predicates of both commands are re-read only when TestStatus changes,
            // which is why each command is registered right after it is created.
            redoTestCommand = new RelayCommand(async () => await RedoTestAsync(), CanRetest);
            RegistercommandForRefreshOnTestStatusChange(redoTestCommand);

            exitTestCommand = new RelayCommand(async () => await RedoExitAsync(), CanExitTest);
            RegistercommandForRefreshOnTestStatusChange(exitTestCommand);
        }



        public ICommand RedoTestCommand => redoTestCommand;

        /// <summary>
        /// A command that stops the running test.
        /// </summary>
        public ICommand ExitTestCommand => exitTestCommand;

        /// <summary>
        /// Current status of the testing device.
        /// </summary>
        public TestStatus TestStatus
        {
            get => testStatus;
            set
            {
                // SetProperty returns false when the value is unchanged, so setting the same
                // status twice raises no IsRunning notification and no command refresh.
                if (SetProperty(ref testStatus, value))
                {
                    OnPropertyChanged(nameof(IsRunning));
                    OnTestStatusChanged(value);
                }
            }
        }

        /// <summary>
        /// Indicates whether this test screen is current running a test.
        /// </summary>
        public bool IsRunning { get => TestStatus == TestStatus.InProgress || TestStatus == TestStatus.Waiting; }

        public OpenMasterTestRecord MasterTestRecord
        {
            get => masterTestRecord;
            private set => SetProperty(ref masterTestRecord, value);
        }

        /// <summary>
        /// The test-session id as an integer, just the UTC DTO as UnixMs.
        /// </summary>
        public long TestSessionId { get; } = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();





        /// <summary>
        /// Starts the test, offering a retry to the user when it fails.  A sipc error
        /// ends the attempt without a dialog.
        /// </summary>
        public virtual async Task RedoTestAsync()
        {
            // Loops until the start succeeds, a SipcException ends it, or the operator picks
            // Cancel. Each Retry reruns StartTestAsync from ResetValues, so two failures followed
            // by a success show the dialog twice and then leave the loop.
            for (; ; )
            {
                try
                {
                    await StartTestAsync();
                    break;
                }
                catch (SipcException)
                {
                    // A SipcException ends the attempt with no trace and no dialog, leaving
                    // whatever status RunTestAsync had set before it threw.
                    break;
                }
                catch (Exception ex)
                {
                    Trace.TraceError(ex.ToString());
                    var cont = await dialogProvider.ShowErrorWithRetry(Strings.Error_TestFailGeneric, Strings.DlgTitle_Error, Strings.Btn_Retry, Strings.Btn_Cancel);
                    if (!cont)
                        break;
                }
            }
        }

        public virtual async Task StartTestAsync()
        {
            ResetValues();
            await RunTestAsync();
        }

        /// <summary>
        /// Mirrors RedoTestAsync for stopping: ExitTestAsync is retried under the same rules, and
        /// the dialog uses the same generic test-failure text.
        /// </summary>
        public virtual async Task RedoExitAsync()
        {
            for (; ; )
            {
                try
                {
                    await ExitTestAsync();
                    break;
                }
                catch (SipcException)
                {
                    break;
                }
                catch (Exception ex)
                {
                    Trace.TraceError(ex.ToString());
                    var cont = await dialogProvider.ShowErrorWithRetry(Strings.Error_TestFailGeneric, Strings.DlgTitle_Error, Strings.Btn_Retry, Strings.Btn_Cancel);
                    if (!cont)
                        break;
                }
            }
        }

        public virtual async Task ExitTestAsync()
        {
            // Values are cleared before the subclass's stop logic runs, in the same order as on
            // start.
            ResetValues();
            await DoExitAsync();
        }

        /// <summary>
        /// Runs the test; screens whose run is split in steps call this base after their own
        /// part, which adds nothing.
        /// </summary>
        protected virtual Task RunTestAsync() => Task.CompletedTask;

        /// <summary>
        /// Stops the running test on the device; screens with nothing to stop keep this default.
        /// </summary>
        protected virtual Task DoExitAsync() => Task.CompletedTask;


        /// <summary>
        /// Moving forward needs no async work here, so the event is raised at once and a completed
        /// task is returned.
        /// </summary>
        protected override Task RequestNavigateForward()
        {
            RaiseNavigateForward();
            return Task.CompletedTask;
        }


        public virtual void SetMasterTestRecord(OpenMasterTestRecord mtr)
            => MasterTestRecord = mtr;



        public virtual void ResetValues() { }



        /// <summary>
        /// Redo is allowed only after a run has ended as Complete or Error; any other status
        /// disables it.
        /// </summary>
        protected virtual bool CanRetest()
            => TestStatus == TestStatus.Complete || TestStatus == TestStatus.Error;
        /// <summary>
        /// Stop is allowed only while InProgress. Waiting disables it even though IsRunning is
        /// still true.
        /// </summary>
        protected virtual bool CanExitTest()
            => TestStatus == TestStatus.InProgress;
        /// <summary>
        /// Cancel is blocked only while a test is InProgress.
        /// </summary>
        protected override bool CanNavigateCancel()
            => TestStatus != TestStatus.InProgress;
        /// <summary>
        /// Forward needs both the base permission and a finished run, either Complete or Error.
        /// </summary>
        protected override bool CanNavigateForward()
            => base.CanNavigateForward() && (TestStatus == TestStatus.Complete || TestStatus == TestStatus.Error);


        /// <summary>
        /// Notified on main thread.
        /// </summary>
        protected virtual void OnTestStatusChanged(TestStatus isComplete)
        {
            // SafeInvoke runs the refresh through the UI-thread path the summary above describes.
            // Navigation is refreshed first, then each registered command re-raises
            // CanExecuteChanged.
            this.SafeInvoke(() =>
            {
                RefreshNavigationAbility();
                foreach (var cmd in refreshOnStatusChange)
                    cmd.NotifyCanExecuteChanged();
            });
        }

        /// <summary>
        /// Registers the given command for re-evaluation of CanExecute on
        /// TestStatus changes.
        /// </summary>
        /// <param name="cmd"></param>
        protected void RegistercommandForRefreshOnTestStatusChange(IRelayCommand cmd)
        {
            // Register commands during construction; a command added after a status change misses
            // the refreshes that came before it.
            refreshOnStatusChange.Add(cmd);
        }
    }
}
